/*
 * Moves the main camera between mount points by reparenting it, and stores the chosen view by name
 * in the player save. At Start the listed transforms are detached from their parents, and the
 * saved name is turned into an index. camNames, CamNo and points share one index order. Each view
 * can switch on one matching object in refGameObjects and switch the others off.
 */
using UnityEngine;

public class MnMainCam : Singleton<MnMainCam>
{
	public Transform mainCamObject;

	public Transform mirrorCamObject;

	public Transform[] points;

	public Transform[] unparent;

	public GameObject[] refGameObjects;

	public float lerpTime;

    private int curCam;

	Coroutine lastCoroutine;

	GameObject temp;

	string[] camNames = new string[] {"Outer","Fly","Inner","Front","Top"};

	void Start ()
	{
		UnParent ();	
		StartDelay ();		
	}

	void StartDelay ()
	{
		temp = new GameObject ();
		temp.transform.parent = transform;

		ChangeCam (CamNo (Singleton<MnPlayer>.ins.savePlayer.cam));
	}

	public void SetTarget (Transform target)
	{
		transform.SetParent (target);
		transform.Reset();
		gameObject.SetActive (true);
	}

	void UnParent ()
	{
		for (int i = 0; i < unparent.Length; i++) {
			unparent [i].SetParent(null);
		}
	}

	public void ChangeCam (int nextCam)
	{
		SnapCam (nextCam);
		curCam = nextCam;
		Singleton<MnPlayer>.ins.savePlayer.cam = camNames [curCam];
	}

	public int NextCam ()
	{		
		int nextCam = curCam;
		nextCam++;
		// Wraps to 0 after the last mount point, so with five points 4 becomes 0. The view is not
		// changed here; pass the result to ChangeCam.
		if (nextCam == points.Length) {
			nextCam = 0;
		}
		return nextCam;	
	}

	void SnapCam (int nextCam)
	{
		mainCamObject.transform.parent = points [nextCam];
		mainCamObject.Reset ();

		for (int i = 0; i < refGameObjects.Length; i++) {
			if (refGameObjects [i] != null) {
				refGameObjects [i].SetActive (false);
			}
		}
		// refGameObjects needs a slot at every index that can be chosen; a null slot switches
		// nothing on.
		if (refGameObjects [nextCam] != null) {
			refGameObjects [nextCam].SetActive (true);
		}
	}

	int CamNo (string camName)
	{		
		int c = 0;
		switch (camName) {
		case "Outer":
			c = 0;
			break;
		case "Fly":
			c = 1;
			break;
		case "Inner":
			c = 2;
			break;
		case "Front":
			c = 3;
			break;
		case "Top":
			c = 4;
			break;
		// Unknown or null names fall back to Inner, the same view a fresh SavePlayer stores.
		default:
			c = 2;
			break;
		}
		return c;
	}


}
