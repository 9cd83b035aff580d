/*
 * On Awake, fills the page text with the main content stored for its DocumentType.
 */
using UnityEngine;
using UnityEngine.UI;

public class DocumentPage : MonoBehaviour
{

    public EDocuments DocumentType;

    public Text PageContent;

    public void Awake()
    {
        PageContent.text = Strings.DocumentContentStrings.DocumentDictionary[DocumentType].MainContent;
    }
}
