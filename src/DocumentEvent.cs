/*
 * Marks DocumentId as viewed through Events.Documentation, either on request or once at Awake when
 * EnableOnAwake is set.
 */
using FullInspector;
using UnityEngine;

public class DocumentEvent : MonoBehaviour
{
	public EDocuments DocumentId;

	public bool EnableOnAwake;
	
	public void Awake()
	{
		if (EnableOnAwake)
		{
			MarkAsViewed();
		}
	}

	public void MarkAsViewed()
	{
		Events.Documentation.ViewedDocument(DocumentId);
	}
}
