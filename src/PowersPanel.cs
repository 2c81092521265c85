/*
 * Fills the garage stats panel for a body. It sets the name, three fill bars from the body's
 * speed, acceleration and steering values, matching numeric labels, and one licence icon chosen by
 * tier.
 */
using UnityEngine;

public class PowersPanel : MonoBehaviour
{
    public UILabel[] infos;
    public UISprite[] sprites;
    public UILabel[] labels;
    public GameObject[] licences;

    public void Set(AssetBody assetBody)
    {
        infos[0].text = assetBody.assetName;

        sprites[0].fillAmount = assetBody.speed;
        sprites[1].fillAmount = assetBody.acceleration;
        sprites[2].fillAmount = assetBody.steerSpeed;

        // Each label scales the racing-car default by 1 + stat × 0.5, so a stat of 1 shows 1.5
        // times the default and 0 shows the default.
        labels[0].text = (DefaultValues.RacingCar.maxSpeed * (1 + assetBody.speed * 0.5f)).ToString("F0") + " Km/h";
        labels[1].text = (DefaultValues.RacingCar.acceleration * (1 + assetBody.acceleration * 0.5f)).ToString("F1");
        labels[2].text = (DefaultValues.RacingCar.steerSpeed * (1 + assetBody.steerSpeed * 0.5f)).ToString("F1");

        for (int i = 0; i < licences.Length; i++)
        {
            licences[i].SetActive(false);
        }

        licences[assetBody.tier].SetActive(true);
    }

   
}
