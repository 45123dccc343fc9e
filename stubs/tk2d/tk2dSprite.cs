// Stand-in for 2D Toolkit's sprite: keeps the sprite's name and tint, and draws nothing.
using UnityEngine;

public class tk2dSprite : Component
{
    public Color color = Color.white;
    public string spriteName;

    public void SetSprite(string name)
    {
        spriteName = name;
    }
}
