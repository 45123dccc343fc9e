// Stand-in for 2D Toolkit's sprite animator: keeps the name of the clip playing, and draws nothing.
using UnityEngine;

public class tk2dSpriteAnimator : Component
{
    public string clipName;

    public void Play(string name)
    {
        clipName = name;
    }
}
