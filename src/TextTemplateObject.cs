/*
 * ScriptableObject holding a shared text style, with default values of size 22, black colour, line
 * spacing 1 and rich text enabled.
 */
using UnityEngine;

public class TextTemplateObject : ScriptableObject
{

    public int FontSize;
    public int LineSpacing;

    public Font FontToUse;

    public Color FontColor;

    public bool RichText;

    public TextTemplateObject()
    {
        FontSize = 22;
        LineSpacing = 1;
        FontColor = Color.black;
        RichText = true;
    }

}
