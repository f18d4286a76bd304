/*
 * Button handler that shows an AdColony V4VC video ad for a fixed zone ID, passing false as the
 * first argument.
 */
using UnityEngine;

public class VideoAdCompraBox : MonoBehaviour {
	public void ShowAd(){
		AdColony.ShowV4VC(false,"YOUR_ADCOLONY_ZONE_ID");
	}
}
