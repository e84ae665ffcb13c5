/*
 * Tests SelectTool on buttons built in the stubbed scene. Each test makes tagged buttons, sends
 * OnSelect or Update to them through SendMessage, and then checks SelectTool.selected, the shared
 * instructions text, the shapes in SimpleShapeManipulation's lists, or the colours of the button
 * and icon renderers. Because selected, firstOne, the shape lists and the scene are all static,
 * the tests set the values they check against before acting.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// One class, so the tests run one after another: the scripts share static state.
public class SelectToolTests
{
    static TextMesh instructions;
    /// <summary>
    /// Made once for the whole class, so every test reads and writes the same TextMesh named
    /// Instructions.
    /// </summary>
    static SelectToolTests() => instructions = new GameObject("Instructions").AddComponent<TextMesh>();

    /// <summary>
    /// The button's own Renderer is its first Renderer, so GetComponent finds it. When icon is
    /// true, a child object carries a second Renderer for the icon.
    /// </summary>
    static GameObject Button(string tag, bool icon)
    {
        GameObject button = new GameObject(tag);
        button.tag = tag;
        button.AddComponent<SelectTool>();
        button.AddComponent<Renderer>();
        if (icon)
            new GameObject(tag + " icon").AddComponent<Renderer>().transform.SetParent(button.transform);
        return button;
    }

    // One fixed shape in each of SimpleShapeManipulation's lists
    static List<GameObject> DrawShapes(string name)
    {
        var shapes = new List<GameObject>();
        foreach (List<GameObject> list in new[] { SimpleShapeManipulation.Cubes, SimpleShapeManipulation.Spheres,
            SimpleShapeManipulation.thickLines, SimpleShapeManipulation.thickPolylines, SimpleShapeManipulation.thickPolylinesEnds })
        {
            // The index is part of the name, as in erased0 to erased4, so GameObject.Find can tell
            // whether each shape is still in the scene.
            GameObject shape = new GameObject(name + shapes.Count);
            shape.AddComponent<HapticProperties>().fixedObj = true;
            // Clearing drops the shapes left by earlier tests, so the five returned shapes are the
            // whole content of the lists.
            list.Clear();
            list.Add(shape);
            shapes.Add(shape);
        }
        return shapes;
    }

    static Color Own(GameObject button) => button.GetComponent<Renderer>().material.color;
    /// <summary>
    /// Single throws unless the button has exactly one child transform, so this suits only buttons
    /// built with an icon.
    /// </summary>
    static Color Icon(GameObject button) => button.transform.Cast<Transform>().Single().GetComponent<Renderer>().material.color;

    /// <summary>
    /// Stands in for one engine frame, but only for the buttons passed in.
    /// </summary>
    static void Frame(params GameObject[] buttons)
    {
        foreach (GameObject button in buttons)
            button.SendMessage("Update");
    }

    [Fact]
    public void SelectPicksToolAndShowsItsInstructions()
    {
        // Set to false first, so the last assert shows that selecting ThickPolylines set it, and
        // the first shows that selecting Line left it alone.
        SimpleShapeManipulation.firstOne = false;
        Button("Line", true).SendMessage("OnSelect");
        Assert.Equal("Line", SelectTool.selected);
        Assert.False(SimpleShapeManipulation.firstOne);

        Button("ThickPolylines", true).SendMessage("OnSelect");
        Assert.Equal("ThickPolylines", SelectTool.selected);
        Assert.EndsWith("\nHold button to preview.", instructions.text);
        Assert.True(SimpleShapeManipulation.firstOne);
    }

    [Fact]
    public void ButtonOfNoToolChangesNothing()
    {
        SelectTool.selected = "Sphere";
        instructions.text = "before";
        // Untagged is the stub's default tag and names no tool.
        Button("Untagged", false).SendMessage("OnSelect");
        Assert.Equal("Sphere", SelectTool.selected);
        Assert.Equal("before", instructions.text);
    }

    [Fact]
    public void EraseClearsTagsAndDestroysEveryShape()
    {
        List<GameObject> shapes = DrawShapes("erased");
        Button("Erase", true).SendMessage("OnSelect");
        Assert.Equal("Erases Everything", instructions.text);
        Assert.All(shapes, s => Assert.Equal("", s.tag));
        Assert.All(shapes, s => Assert.Null(GameObject.Find(s.name)));
    }

    [Fact]
    public void MoveUnfixesEveryShapeOnEachFrameWhileSelected()
    {
        List<GameObject> shapes = DrawShapes("moved");
        GameObject move = Button("Move", true);
        // Another tool is selected first, so the first frame checks that Move's Update leaves
        // shapes fixed while Move is not the selection.
        SelectTool.selected = "Cube";
        Frame(move);
        Assert.All(shapes, s => Assert.True(s.GetComponent<HapticProperties>().fixedObj));

        move.SendMessage("OnSelect");
        Assert.Equal("Move", SelectTool.selected);
        Frame(move);
        Assert.All(shapes, s => Assert.False(s.GetComponent<HapticProperties>().fixedObj));
    }

    [Fact]
    public void FrameShowsSelectedToolGreenAndTheRestWhite()
    {
        GameObject cube = Button("Cube", false), line = Button("Line", true), erase = Button("Erase", true);
        line.SendMessage("OnSelect");
        Frame(cube, line);
        // Cube was built without an icon, so its own renderer is checked, while for Line the icon
        // is.
        Assert.Equal(Color.white, Own(cube));
        Assert.Equal(Color.green, Icon(line));

        cube.SendMessage("OnSelect");
        Frame(cube, line);
        Assert.Equal(Color.green, Own(cube));
        // Line's own renderer keeps the default clear colour. Only its icon turned white.
        Assert.Equal(Color.clear, Own(line));
        Assert.Equal(Color.white, Icon(line));

        // Erase is never shown green
        SelectTool.selected = "Erase";
        // Only the button's own renderer is checked here, not its icon.
        Frame(erase);
        Assert.NotEqual(Color.green, Own(erase));
    }
}
