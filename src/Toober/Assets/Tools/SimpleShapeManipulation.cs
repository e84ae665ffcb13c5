using System.Collections.Generic;
using UnityEngine;

// Toober's drawing script: only the members SelectTool uses so far.
public class SimpleShapeManipulation : MonoBehaviour
{
    // True until the first point of a chained polyline or cube is placed
    public static bool firstOne = true;

    // The shapes drawn so far, by kind
    public static List<GameObject> Cubes = new List<GameObject>();
    /// <summary>
    /// Being static, these outlive every frame and test; each keeps whatever was added until
    /// cleared.
    /// </summary>
    public static List<GameObject> Spheres = new List<GameObject>();
    public static List<GameObject> thickLines = new List<GameObject>();
    public static List<GameObject> thickPolylines = new List<GameObject>();
    public static List<GameObject> thickPolylinesEnds = new List<GameObject>();
}
