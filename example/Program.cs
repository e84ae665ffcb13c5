// Does Unity's part for Toober's palette: lays out the scene, then for each argument sends
// a Select gesture to the button of that tag and runs one frame.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

TextMesh instructions = new GameObject("Instructions").AddComponent<TextMesh>();

// Each button, with the renderer that shows it picked: its icon, but for Cube and Sphere
var buttons = new Dictionary<GameObject, Renderer>();
foreach (string tool in new[] { "Cube", "Sphere", "Line", "DrawThinLines", "Polylines", "ThickPolylines", "CubeFromSameCorner", "Erase", "Move" })
{
    GameObject button = new GameObject(tool);
    button.tag = tool;
    button.AddComponent<SelectTool>();
    Renderer shown = button.AddComponent<Renderer>();
    if (tool != "Cube" && tool != "Sphere")
    {
        shown = new GameObject(tool + " icon").AddComponent<Renderer>();
        shown.transform.SetParent(button.transform);
    }
    buttons.Add(button, shown);
}

// Shapes the user drew with the pen, one of each kind
var shapes = new List<GameObject>();
foreach (List<GameObject> list in new[] { SimpleShapeManipulation.Cubes, SimpleShapeManipulation.Spheres,
    SimpleShapeManipulation.thickLines, SimpleShapeManipulation.thickPolylines, SimpleShapeManipulation.thickPolylinesEnds })
{
    // Names must differ, since the count below finds each shape by name.
    GameObject shape = new GameObject("shape " + shapes.Count);
    // All start fixed, so the fixed count shows any unfixing.
    shape.AddComponent<HapticProperties>().fixedObj = true;
    list.Add(shape);
    shapes.Add(shape);
}

foreach (string tool in args)
{
    // Each tag occurs once, so at most one button matches; an unknown argument gives null.
    GameObject button = buttons.Keys.FirstOrDefault(b => b.tag == tool);
    if (button == null)
    {
        Console.WriteLine("no tool " + tool);
        continue;
    }
    // Selecting comes before the frame of Updates, so the colours printed follow this selection.
    button.SendMessage("OnSelect");
    foreach (GameObject b in buttons.Keys)
        b.SendMessage("Update");

    // Reads the shown renderer, so an icon button counts as green by its icon.
    var green = buttons.Where(b => b.Value.material.color.Equals(Color.green)).Select(b => b.Key.tag);
    Console.WriteLine($"{SelectTool.selected}: {instructions.text?.Replace("\n", "")} | green: {string.Join(" ", green)} | in scene: "
        + $"{shapes.Count(s => GameObject.Find(s.name) != null)}, fixed: {shapes.Count(s => s.GetComponent<HapticProperties>().fixedObj)}");
}
