/*
 * Keeps one static list of shown panels, shared by every subclass, so that a back command closes
 * the panel shown most recently. Show and Hide both go through selfEnabled. It switches the
 * GameObject and the component on or off together. When addShowList is set, it also adds the panel
 * to the list or removes it. OnBackCommand drops entries from the end that are no longer enabled
 * until it reaches a live panel, then calls that panel's _OnBackCommand, which hides it by
 * default.
 */
using System.Collections.Generic;
using UnityEngine;

public abstract class BaseUI : MonoBehaviour
{
    protected static List<BaseUI> _showList = new List<BaseUI>();

    public bool addShowList = true;

    public virtual void Show()
    {
        selfEnabled = true;
    }
    public virtual void Hide()
    {
        RemoveSelf();
    }
    public virtual void RemoveSelf()
    {
        selfEnabled = false;
    }

    protected virtual bool selfEnabled
    {
        get
        {
            return gameObject.active && enabled;
        }
        set
        {
            gameObject.SetActiveRecursively(value);
            enabled = value;
            if (addShowList)
            {
                if (value)
                {
                    // Showing a panel that is already listed leaves its place unchanged, so it
                    // does not become the back target again.
                    if (!_showList.Contains(this))
                    {
                        _showList.Add(this);
                    }
                }
                else
                {
                    if (_showList.Contains(this))
                    {
                        _showList.Remove(this);
                    }
                }
            }
        }
    }


    protected virtual void _OnBackCommand()
    {
        Hide();
    }

    public static void OnBackCommand()
    {
        if (_showList.Count > 0)
        {
            // With the list [A, B] and B deactivated elsewhere, B is removed and the call recurses
            // to A; an empty list ends the recursion.
            var ui = _showList[_showList.Count - 1];
            if (ui.selfEnabled)
            {
                ui._OnBackCommand();
            }
            else
            {
                _showList.RemoveAt(_showList.Count - 1);
                OnBackCommand();
            }
        }
    }

    public static void ClearShowList()
    {
        _showList.Clear();
    }
}
