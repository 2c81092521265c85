/*
 * Fades the garage panel and the top bar together, playing both alpha tweens forward or both in
 * reverse.
 */
using UnityEngine;

public class PanelsAlpha : MonoBehaviour {
	
	
	
	public void PlayForward(){
		Singleton<MnGarageUI>.ins.panelAlpha.PlayForward();
		Singleton<MnBarTop>.ins.tweenAlpha.PlayForward();
	}
	
	public void PlayReverse(){
		Singleton<MnGarageUI>.ins.panelAlpha.PlayReverse();
		Singleton<MnBarTop>.ins.tweenAlpha.PlayReverse();
	}
}
