// Replacement for 2D Toolkit: a text mesh's text, a sprite that shows one name of its collection, and a button.
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour
{
    public string text = "";
}

public class tk2dSpriteCollectionData
{
    public string[] spriteNames = new string[0];
    public int GetSpriteIdByName(string name) => System.Array.IndexOf(spriteNames, name);
}

public class tk2dSprite : MonoBehaviour
{
    public Color color = new Color(1, 1, 1, 1);
    public tk2dSpriteCollectionData Collection = new tk2dSpriteCollectionData();
    public int spriteId;
    public void SetSprite(int newSpriteId) => spriteId = newSpriteId;
    public int GetSpriteIdByName(string name) => Collection.GetSpriteIdByName(name);
}

public class tk2dButton : MonoBehaviour { }
