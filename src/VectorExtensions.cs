using UnityEngine;

public static class VectorExtensions {

    // convert a Vector3 to a Vector2, dropping z.
    public static Vector2 toVec2(this Vector3 vector3) {

		Vector2 v;
		v.x = vector3.x;
		v.y = vector3.y;
        return v;
    }
	
	/// <summary>
	/// Reverses toVec2; e.g. (2, 3).toVec3(5) gives (2, 3, 5), and z defaults to 0.
	/// </summary>
	public static Vector3 toVec3(this Vector2 vector2, float z = 0f) {

		Vector3 v;
		v.x = vector2.x;
		v.y = vector2.y;
		v.z = z;
        return v;
    }
}
