/*
 * Returns the angle of the line between two points in degrees, using only their x and y.
 */
using UnityEngine;

public class CalculateAngle : MonoBehaviour {


	public static float getAngle(Vector3 from, Vector3 to) 
    { 

	    Vector3 v3 = Vector3.zero; 
	    v3.x = to.x; 
	    v3.y = from.y;

	    float b = to.y - v3.y; 
	    float c = v3.x - from.x;

	    // The angle is rise over run: (0,0) to (10,10) gives 1, so 45; equal x gives an infinite
	    // slope and Atan returns ±90, or NaN if y is also equal.
	    float a = b / c;

	    float rad = Mathf.Atan(a);

	    return radToDegree(rad);
	}

    public static float radToDegree(float radians)
    {
        return radians * 180 / Mathf.PI;
    }
}
