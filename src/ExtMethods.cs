/*
 * Extension helpers: an in-place random shuffle for any list, and shortcuts that set or offset
 * single components of a Transform's world or local position.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class ExtMethods
{
	/// <summary>
	/// Fisher–Yates shuffle: each pass swaps a random index from 0 to n-1 into slot n-1, then
	/// shrinks n, so lists of 0 or 1 items stay unchanged.
	/// </summary>
	public static void Shuffle<T>(this IList<T> list)
	{
		int n = list.Count;
		System.Random rnd = new System.Random();
		while (n > 1) {
			int k = (rnd.Next(0, n) % n);
			n--;
			T value = list[k];
			list[k] = list[n];
			list[n] = value;
		}
	}
	
	public static void setPosition(this Transform transform, Vector3 pos) {
		transform.position = pos;
	}
	
	public static void setLocalPosition(this Transform transform, Vector3 pos) {
		transform.localPosition = pos;
	}
	
	/// <summary>
	/// Unity returns position as a copy, so one axis is changed by rebuilding the whole vector and
	/// assigning it back; the setters below follow the same pattern.
	/// </summary>
	public static void setX(this Transform transform, float pX) {
		Vector3 _pos = transform.position;
		transform.position = new Vector3(pX, _pos.y, _pos.z);
	}
	
	public static void setY(this Transform transform, float pY) {
		Vector3 _pos = transform.position;
		transform.position = new Vector3(_pos.x, pY, _pos.z);
	}
	
	public static void setZ(this Transform transform, float pZ) {
		Vector3 _pos = transform.position;
		transform.position = new Vector3(_pos.x, _pos.y, pZ);
	}
	
	public static void setLocalX(this Transform transform, float pX) {
		Vector3 _pos = transform.localPosition;
		transform.localPosition = new Vector3(pX, _pos.y, _pos.z);
	}
	
	public static void setLocalY(this Transform transform, float pY) {
		Vector3 _pos = transform.localPosition;
		transform.localPosition = new Vector3(_pos.x, pY, _pos.z);
	}
	
	public static void setLocalZ(this Transform transform, float pZ) {
		Vector3 _pos = transform.localPosition;
		transform.localPosition = new Vector3(_pos.x, _pos.y, pZ);
	}
	
	public static void addToLocalY(this Transform transform, float pY) {
		Vector3 _pos = transform.localPosition;
		transform.localPosition = new Vector3(_pos.x, _pos.y + pY, _pos.z);
	}
}
