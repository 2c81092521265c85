/*
 * Runs a store purchase from a button. It shows the product's localized price, refuses to start
 * while MnPurchase is already busy, subscribes to the result for one attempt, and reports the
 * outcome in MnPopup. A product with a reward adds money and counts the amount up with a coin
 * sound. A product with no reward runs the onSuccess delegates instead. The OK button of every
 * result popup runs okButton.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PurchaseButton : MonoBehaviour
{
	public string id;

	public int reward;

	public List<EventDelegate> okButton;

	public List<EventDelegate> onSuccess;

	public UILabel priceLabel;

	private void OnEnable ()
	{
		priceLabel.text = UM_InAppPurchaseManager.GetProductById(id).LocalizedPrice;
	}

	void Register (bool value)
	{		
		if (value) {
			MnPurchase.onSuccess += OnSuccess;
			MnPurchase.onFail += OnFail;
		} else {
			MnPurchase.onSuccess -= OnSuccess;
			MnPurchase.onFail -= OnFail;
		}
	}

	public void TryPurchase ()
	{		
		if (MnPurchase.isInPurchase) {	
			return;
		}
		// Subscribed only for this attempt; OnSuccess and OnFail unsubscribe first, so repeated
		// purchases don't stack handlers.
		Register (true);
		Singleton<MnPopup>.ins.Show (null);
		Singleton<MnPopup>.ins.infoLabel.text = Localization.Get ("Waiting");
		Singleton<MnPurchase>.ins.PurchaseItem (id);
	}

	public void OnSuccess ()
	{
		Register (false);	

		if (reward > 0) {
			Singleton<MnPlayer>.ins.AddMoney (reward, false);

			List<EventDelegate> okButtonTest = new List<EventDelegate> ();
			EventDelegate.Set (okButtonTest, () => {
				EventDelegate.Execute (okButton);	
				// Also stops the coin loop in case OK is pressed before the count-up finishes.
				Singleton<MnGeneralAudio>.ins.coinLoop.Stop ();
			});
			Singleton<MnPopup>.ins.Show (okButtonTest);		
			Singleton<MnPopup>.ins.headerLabel.text = Localization.Get ("MoneyAdded");
			StartCoroutine (RewardCounter ());

		} else {
			EventDelegate.Execute (onSuccess);

			List<EventDelegate> okButtonTest = new List<EventDelegate> ();
			EventDelegate.Set (okButtonTest, () => {
				EventDelegate.Execute (okButton);				
			});
			Singleton<MnPopup>.ins.Show (okButtonTest);		

			Singleton<MnPopup>.ins.headerLabel.text = Localization.Get ("PurchaseSuccessful");
			Singleton<MnPopup>.ins.infoLabel.text = Localization.Get ("AllVehiclesUnlocked");
		}
	}

	public void OnFail ()
	{
		Register (false);
		List<EventDelegate> okButtonTest = new List<EventDelegate> ();
		EventDelegate.Set (okButtonTest, () => {
			EventDelegate.Execute (okButton);				
		});
		Singleton<MnPopup>.ins.Show (okButtonTest);		

		Singleton<MnPopup>.ins.infoLabel.text = Localization.Get ("Cancelled");
	}

	private IEnumerator RewardCounter ()
	{
		Singleton<MnGeneralAudio>.ins.coinLoop.Play ();
		float timer = 0.0f;
		float count = 0.0f;
		while (timer < 2.5f) {
			// Unscaled time keeps the count moving even when timeScale is zero. For example, at
			// 1.25 s with a reward of 1000 the label shows +$500.
			timer += Time.unscaledDeltaTime;
			count = Mathf.Lerp (0f, reward, timer / 2.5f);
			Singleton<MnPopup>.ins.infoLabel.text = "+$" + count.ToString ("F0");
			yield return new WaitForEndOfFrame ();
		}
		// After the loop, the label is set to the exact reward amount.
		Singleton<MnPopup>.ins.infoLabel.text = "+$" + reward.ToString ("F0");
		Singleton<MnGeneralAudio>.ins.coinLoop.Stop ();
		yield return null;
	}
}
