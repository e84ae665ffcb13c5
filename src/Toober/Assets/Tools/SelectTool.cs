/*
 * Each tool button carries this script and is identified by its tag. A Select gesture on a button
 * stores that tag in the static field shared with SimpleShapeManipulation and rewrites the
 * on-screen instructions. Every frame, each button compares its own tag with that shared value and
 * colours itself green if it matches and white if it doesn't. Choosing Erase destroys every shape
 * held in SimpleShapeManipulation's lists, and while Move is active, each frame releases those
 * shapes' fixed state.
 */
using UnityEngine;

public class SelectTool : MonoBehaviour
{
    // The tag of the tool that's selected. Put as a global variable so
    // that the SimpleShapeManipulation code can also know.
    public static string selected = "Cube";

    // Called when the user performs a Select gesture
    void OnSelect()
    {
        // The scene needs an object named Instructions with a TextMesh; otherwise this line throws
        // before any tool is chosen. The lookup runs even when the tag matches no branch below.
        TextMesh instructions = GameObject.Find("Instructions").GetComponent<TextMesh>();

        // A tag that matches none of these branches leaves both the selected tool and the
        // instruction text unchanged.
        if (this.tag.Equals("Cube")) {
            print("selected a cube!");
            selected = "Cube";
            instructions.text = "Click and Drag pen to draw a cube.";
        } else if (this.tag.Equals("Sphere")) {
            print("selected a Sphere!");
            selected = "Sphere";
            instructions.text = "Click and Drag pen to draw a sphere.";
        } else if (this.tag.Equals("Line")) {
            print("selected a Line!");
            selected = "Line";
            instructions.text = "Click and Drag pen to draw a line.";
        } else if (this.tag.Equals("DrawThinLines")) {
            print("selected thinLines!");
            selected = "DrawThinLines";
            instructions.text = "Click and Drag pen to draw doodles.";
        } else if (this.tag.Equals("Polylines")) {
            print("selected Polylines!");
            selected = "Polylines";
            instructions.text = "Click, then let go. Click again to draw straight line from last clicked point.";
        } else if (this.tag.Equals("ThickPolylines")) {
            print("selected ThickPolylines!");
            selected = "ThickPolylines";
            // The firstOne flag is reset each time this tool or CubeFromSameCorner is picked.
            SimpleShapeManipulation.firstOne = true;
            instructions.text = "Click, then let go. Click again to draw straight line from last clicked point. \nHold button to preview.";
        } else if (this.tag.Equals("CubeFromSameCorner")) {
            print("selected CubeFromSameCorner!");
            selected = "CubeFromSameCorner";
            SimpleShapeManipulation.firstOne = true;
            instructions.text = "Click and Drag pen to draw a cube. \nThe next cube's starting corner will be the same as the last cube's finishing corner.";
        } else if (this.tag.Equals("Erase")) {
            print("selected Erase!");
            selected = "Erase";
            // Object.Destroy only takes effect at the end of the frame. Emptying the tags first
            // means any lookup by tag made during the rest of this frame no longer finds these
            // objects.
            foreach (GameObject cube in SimpleShapeManipulation.Cubes)
                                cube.tag = "";
            foreach (GameObject sphere in SimpleShapeManipulation.Spheres)
                                sphere.tag = "";
            foreach (GameObject line in SimpleShapeManipulation.thickLines)
                                line.tag = "";
            foreach (GameObject polyline in SimpleShapeManipulation.thickPolylines)
                                polyline.tag = "";
            foreach (GameObject polylineEnd in SimpleShapeManipulation.thickPolylinesEnds)
                                polylineEnd.tag = "";

            // The lists themselves are not emptied here, so they still hold references to the
            // destroyed objects afterwards.
            foreach (GameObject cube in SimpleShapeManipulation.Cubes)
                Object.Destroy(cube);
            foreach (GameObject sphere in SimpleShapeManipulation.Spheres)
                Object.Destroy(sphere);

            foreach (GameObject line in SimpleShapeManipulation.thickLines)
                Object.Destroy(line);
            foreach (GameObject polylines in SimpleShapeManipulation.thickPolylines)
                Object.Destroy(polylines);
            foreach (GameObject polylineEnds in SimpleShapeManipulation.thickPolylinesEnds)
                Object.Destroy(polylineEnds);

            instructions.text = "Erases Everything";
        } else if (this.tag.Equals("Move")) {
            print("selected Move!");
            selected = "Move";
        }
    }

    void Update()
    {
        // Set the picked tool to be green. All the others set to be white.
        if (this.tag.Equals(selected))
        {
            // These tools draw their icon with child renderers, so the children are recoloured and
            // not the button itself.
            if (this.tag.Equals("DrawThinLines") || this.tag.Equals("Line") || this.tag.Equals("Polylines") || this.tag.Equals("ThickPolylines") || this.tag.Equals("CubeFromSameCorner"))
            {
                foreach (Transform child in transform)
                    child.GetComponent<Renderer>().material.color = Color.green;
            }
            else if (this.tag.Equals("Move"))
            {
                // Move also unfixes every shape on each frame it stays selected. Nothing in this
                // method sets fixedObj back to true when another tool is chosen.
                foreach (Transform child in transform)
                    child.GetComponent<Renderer>().material.color = Color.green;

                // Unfix them so we can move them without holding the mouse
                foreach (GameObject cube in SimpleShapeManipulation.Cubes)
                    cube.GetComponent<HapticProperties>().fixedObj = false;
                foreach (GameObject sphere in SimpleShapeManipulation.Spheres)
                    sphere.GetComponent<HapticProperties>().fixedObj = false;

                foreach (GameObject line in SimpleShapeManipulation.thickLines)
                    line.GetComponent<HapticProperties>().fixedObj = false;
                foreach (GameObject polyline in SimpleShapeManipulation.thickPolylines)
                    polyline.GetComponent<HapticProperties>().fixedObj = false;
                foreach (GameObject polylineEnds in SimpleShapeManipulation.thickPolylinesEnds)
                    polylineEnds.GetComponent<HapticProperties>().fixedObj = false;
            }
            else if (!this.tag.Equals("Erase"))
            {
                // This branch covers single-renderer buttons such as Cube and Sphere. A selected
                // Erase button gets no colour change, so it keeps the white set while it was
                // unselected.
                GetComponent<Renderer>().material.color = Color.green;
            }
        }
        else
        {
            // For example, with selected set to "Line", the Cube button reaches the final else and
            // turns white. The Erase button takes this branch instead and has its children turned
            // white.
            if (this.tag.Equals("DrawThinLines") || this.tag.Equals("Line") || this.tag.Equals("Polylines") || this.tag.Equals("ThickPolylines") || this.tag.Equals("CubeFromSameCorner") || this.tag.Equals("Move") || this.tag.Equals("Erase"))
            {
                // The parent renderer is made clear so that only the child icon shows, in white.
                GetComponent<Renderer>().material.color = Color.clear;
                foreach (Transform child in transform)
                    child.GetComponent<Renderer>().material.color = Color.white;
            }
            else
                GetComponent<Renderer>().material.color = Color.white;
        }
    }
}
