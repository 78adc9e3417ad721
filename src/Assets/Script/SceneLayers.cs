/*
 * Groups a view's ten Scene layers, a base layer and nine overlays, in public fields that the host
 * fills.
 */
using UnityEngine;

// シーンの画像レイヤー
public class SceneLayers : MonoBehaviour {
	public Scene baseLayer;
	public Scene overLay1;
	public Scene overLay2;
	public Scene overLay3;
	public Scene overLay4;
	public Scene overLay5;
	public Scene overLay6;
	public Scene overLay7;
	public Scene overLay8;
	public Scene overLay9;
}
