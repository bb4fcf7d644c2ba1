/*
 * Holds an integer rectangle as position x, y plus width and height.
 */
using UnityEngine;

public struct IndexArea {
	public int x;
	public int y;
	public int width;
	public int height;
}
