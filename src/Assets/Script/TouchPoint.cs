/*
 * Holds one rectangle as two corner points, built from four raw coordinates.
 */
using UnityEngine;

// 参照イメージ(600x1024)上のタッチ範囲
public class TouchPoint {
	public Vector2 startPoint;
	public Vector2 endPoint;

	public TouchPoint(float x1, float y1, float x2, float y2) {
		startPoint = new Vector2 (x1, y1);
		endPoint = new Vector2 (x2, y2);
	}
}
