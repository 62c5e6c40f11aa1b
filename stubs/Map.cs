// Stand-in for the bought minimap asset: it holds the transform that the map follows; nothing is drawn.
using UnityEngine;

public class MapCanvasController : MonoBehaviour {
	public Transform playerTransform;
}
