/*
 * On Awake, also in edit mode, copies the font size, font, colour, line spacing and rich-text
 * setting from a shared template asset onto the attached Text.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class TextTemplate : MonoBehaviour
{

    public TextTemplateObject TemplateToUse;

    public Text TextToInit
    {
        get { return GetComponent<Text>(); }
    }

    void Awake()
    {
        TextToInit.fontSize = TemplateToUse.FontSize;
        TextToInit.font = TemplateToUse.FontToUse;
        TextToInit.color = TemplateToUse.FontColor;
        TextToInit.lineSpacing = TemplateToUse.LineSpacing;
        TextToInit.supportRichText = TemplateToUse.RichText;
    }
}
