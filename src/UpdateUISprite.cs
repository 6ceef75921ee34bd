/*
 * Also runs in edit mode. On its first Update it disables itself, so each time it is enabled it
 * runs only once. It checks that root, atlas and font are all assigned, logging an error and
 * stopping if any is missing. It then goes through every descendant of root: each UISprite gets
 * the atlas, each UILabel gets the font, and both have depthAdd added to their depth. Depth grows
 * by depthAdd again on every run, and the number of descendants is logged.
 */
using UnityEngine;

[ExecuteInEditMode]
public class UpdateUISprite : MonoBehaviour {

	public UIAtlas atlas;
    public UIFont font;
	public Transform root;
    public int depthAdd;

	void Update () {
        this.enabled = false;
        if (root == null)
        {
            Debug.LogError("must assigned exist root");
            return;
        }
        if (atlas == null)
        {
            Debug.LogError("must assigned UIAtlas first");
            return;
        }
        if (font == null)
        {
            Debug.LogError("must assigned UIFont first");
            return;
        }
        Debug.LogWarning("child count, " + searchChild(root));
	}

    int searchChild(Transform trans)
    {
        // The count covers descendants but not the node itself: a root with two children, one of
        // which has three children, gives 2 + 3 = 5. Root's own components are not changed.
        int count = trans.childCount;
        int sum_count = count;
        Transform t = null;
        UISprite s = null;
        UILabel l = null;
        // Children are visited from last to first, and each child's subtree is handled before the
        // child's own sprite and label.
        for (int i = count - 1; i >= 0; --i)
        {
            t = trans.GetChild(i);
            if (t.childCount > 0)
            {
                sum_count += searchChild(t);
            }
            s = t.GetComponent<UISprite>();
            if (s != null)
            {
                s.atlas = atlas;
                s.depth += depthAdd;
            }
            l = t.GetComponent<UILabel>();
            if (l != null)
            {
                l.font = font;
                l.depth += depthAdd;
            }
        }
        return sum_count;
    }
}
