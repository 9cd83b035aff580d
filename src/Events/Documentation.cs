/*
 * ViewedDocument forwards a document id to each OnDocumentViewed subscriber; DocumentEvent raises
 * it, and the call does nothing when nothing is subscribed.
 */
using UnityEngine;

namespace Events
{
    public class Documentation
    {
        public delegate void DocumentHandler(EDocuments documentId);
        public static event DocumentHandler OnDocumentViewed;

        public static void ViewedDocument(EDocuments documentId)
        {
            if (OnDocumentViewed != null)
            {
                OnDocumentViewed(documentId);
            }
        }
    }
}
