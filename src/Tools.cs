/*
 * Static helpers for a corner-based 2D rectangle overlap test and for drawing debug outlines with
 * Debug.DrawLine.
 */
using UnityEngine;

public class Tools
{
/// <summary>
/// Only rect2's corners are tested against rect1, so a rect1 lying wholly inside rect2 gives false.
/// Rect.Contains excludes the max edges, so rect2 (2,0,1,1) against rect1 (0,0,2,2) gives false.
/// </summary>
public static bool TwoRectanglesCollisionTest2d(Rect rect1, Rect rect2)
    {
    if ( rect1.Contains (new Vector2(rect2.x,rect2.y)))return true;
    if ( rect1.Contains (new Vector2(rect2.x + rect2.width,rect2.y)))return true;
    if ( rect1.Contains (new Vector2(rect2.x,rect2.y + rect2.height)))return true;
    if ( rect1.Contains (new Vector2(rect2.x + rect2.width, rect2.y + rect2.height)))return true;
    return false;
    }
/// <summary>
/// Needs at least four points and closes the loop from the fourth back to the first; without a
/// duration the lines last one frame.
/// </summary>
public static void DrawRectFromVector3Array(Vector3[] VectorRect, Color color)
    {
    Debug.DrawLine(VectorRect[0],VectorRect[1] , color);
    Debug.DrawLine(VectorRect[1],VectorRect[2] , color);
    Debug.DrawLine(VectorRect[2],VectorRect[3] , color);
    Debug.DrawLine(VectorRect[3],VectorRect[0] , color);
    }

/// <summary>
/// Outlines the rect in the z = 0 plane for duration seconds.
/// </summary>
public static void DrawRect(Rect rect , Color color, float duration = 1 )
    {
    Debug.DrawLine(new Vector3 (rect.x , rect.y, 0f), new Vector3 (rect.x + rect.width , rect.y , 0) , color, duration);
    Debug.DrawLine(new Vector3 (rect.x + rect.width, rect.y), new Vector3 (rect.x + rect.width , rect.y + rect.height, 0) , color, duration);   
    Debug.DrawLine(new Vector3 (rect.x + rect.width, rect.y + rect.height), new Vector3 (rect.x , rect.y + rect.height, 0) , color, duration);  
    Debug.DrawLine(new Vector3 (rect.x , rect.y + rect.height), new Vector3 (rect.x , rect.y, 0) , color, duration); 
    }

}
