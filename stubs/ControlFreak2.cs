// Stand-in for Control Freak 2's input: a key that the host presses is down for the next frame only.
using System.Collections.Generic;
using UnityEngine;

namespace ControlFreak2;

public static class CF2Input
{
    static readonly Dictionary<KeyCode, int> pressedInFrame = new();

    public static void Press(KeyCode key) => pressedInFrame[key] = Time.frameCount;

    public static bool GetKeyDown(KeyCode key) => pressedInFrame.TryGetValue(key, out int frame) && frame == Time.frameCount;
}
