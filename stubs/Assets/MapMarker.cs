// Stand-in for the map-marker asset (not available here): a marker shows while its script is enabled.
using UnityEngine;

public class MapMarker : MonoBehaviour {
	public void hide() { enabled = false; }
}
