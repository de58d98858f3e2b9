/*
 * Sets the mouse cursor image at start, with the hotspot at the texture's top-left corner.
 */
using UnityEngine;

public class CursorChanged : MonoBehaviour
{
    public Texture2D textura;

    public void Start()
    {
        Cursor.SetCursor(textura, Vector2.zero, CursorMode.Auto);
    }

}
