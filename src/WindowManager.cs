/*
 * Keeps the static list of live popups, where list order is stacking order: the last entry is
 * drawn last and is the focused window. Update, Draw and DrawTextField each walk a copy of the
 * list, so window code and callbacks can add or remove windows during the walk.
 */
using UnityEngine;
using System;
using System.Collections;

public class WindowManager
{
    private static ArrayList windowList = new ArrayList();

    public static void Init()
    {
    }

    /// <summary>
    /// A null window is ignored, so a CreateWindow result can be passed straight in. A window added
    /// without opening is removed on the next Update.
    /// </summary>
    public static void AddWindow(Window window, bool isOpen, float openTime)
    {
        if (window == null)
        {
            return;
        }

        if (isOpen == true)
        {
            window.Open(openTime);
        }

        WindowManager.windowList.Add(window);
    }

    public static void RemoveWindow(Window window)
    {
        WindowManager.windowList.Remove(window);
    }

    public static int GetWindowNum()
    {
        return WindowManager.windowList.Count;
    }

    /// <summary>
    /// Returns the first match from the bottom of the stack, or null when there is none.
    /// </summary>
    public static Type GetWindow<Type>() where Type : Window
    {
        foreach (Window window in windowList)
        {
            if (window is Type)
            {
                return (Type)(object)window;
            }
        }
        return default(Type);
    }

    public static bool IsExistWindow(Window window)
    {
        return WindowManager.windowList.Contains(window);
    }

    public static bool IsExistWindow<Type>() where Type : Window
    {
        foreach (Window window in windowList)
        {
            if (window is Type)
            {
                return true;
            }
        }

        return false;
    }

    public static void Update()
    {
        ArrayList tempList = new ArrayList(windowList);
        for (int i = tempList.Count - 1; i >= 0; i--)
        {
            Window window = (Window)tempList[i];
            window.Update();

            // The window is removed before OnCloseFinish, so any window the callback adds lands on
            // top and IsFocus no longer sees the closed one.
            if (window.isOpen == false && window.isOpenCloseFinish == true)
            {
                RemoveWindow(window);
                window.OnCloseFinish();
            }
        }
    }

    public static void Draw()
    {
        ArrayList tempList = new ArrayList(windowList);
        foreach (Window window in tempList)
        {
            // Open windows and windows still animating are drawn. A window that is closed and
            // finished is skipped until Update removes it.
            if (window.isOpen == true || window.isOpenCloseFinish == false)
            {
                window.Draw();
            }
        }
    }
    
    public static void DrawTextField()
    {
        ArrayList tempList = new ArrayList(windowList);
        foreach (Window window in tempList)
        {
            if (window.isOpen == true && window.isOpenCloseFinish == true && IsFocus(window) == true)
            {
                window.DrawTextField();
            }
        }
    }

    public static bool IsFocus(Window window)
    {
        if (WindowManager.windowList[WindowManager.windowList.Count - 1] == window)
        {
            return true;
        }
        return false;
    }

    public static void CloseAllWindowFast()
    {
        // Closes windows from the top down with zero time and finishes each at once, so every
        // callback runs within this call.
        ArrayList tempList = new ArrayList(windowList);
        for (int i = tempList.Count - 1; i >= 0; i--)
        {
            Window window = (Window)tempList[i];
            window.Close(0f);
            RemoveWindow(window);
            window.OnCloseFinish();
        }
    }

    /// <summary>
    /// Moving the window to the end makes it focused and drawn last. A window that is missing or
    /// already on top is left as it is.
    /// </summary>
    public static void FocusWindow(Window window)
    {
        if (IsExistWindow(window) == true && IsFocus(window) == false)
        {
            windowList.Remove(window);
            windowList.Add(window);
        }
    }
}
