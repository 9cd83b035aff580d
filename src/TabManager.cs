using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps one of its document tabs open at a time
/// </summary>
public class TabManager : MonoBehaviour
{
    public List<ResizableTab> Tabs;

    public void Awake()
    {
        foreach (ResizableTab tab in Tabs)
        {
            tab.TheTabManager = this;
        }
    }

    public void OpenTab(ResizableTab tabToOpen)
    {
        foreach (ResizableTab tab in Tabs)
        {
            if (tab == tabToOpen)
                tab.InitOpen();
            else
                tab.InitClosed();
        }
    }
}
