/*
 * Declares enums for orbit targets, mouse input axes and touch screen positions, plus a struct
 * recording a hit's index, distance and name.
 */
using UnityEngine;

public enum TargetEnum
{
	Height,
	Distance,
	PanX,
	PanY,
	Pivot
}

public enum MouseCodeEnum
{
	None,	
	ScrollWheel,
	X,
	Y
} 

public enum TouchPosition
{
	Top,
	Middle,
	Bottom,
	TopLeft,
	TopRight,
	MiddleLeft,
	MiddleRight,
	BottomLeft,
	BottomRight,
	FreeStyle
}

internal struct casthit
{
	public int index;
	public float distance;
	public string name;
}
