/*
 * Records the player's progress in Module 1 from game events: which locations were viewed, which
 * documents were read, which conversations finished, and which location was finally chosen.
 * Handlers are attached in OnEnable and detached in OnDisable. After each log update a handler
 * recomputes the matching "all done" flag. ScoreManager reads these flags and ChosenLocation when
 * it builds the score popup. OnUserDataClear puts everything back to its starting values.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace ISeeYouModule1
{
    public class DataManager : MonoBehaviour
    {
        /// <summary>
        /// Each log maps an id to whether it has been seen. Awake fills every log with all its ids
        /// set to false.
        /// </summary>
        public Dictionary<ELocationIds, bool> LocationLog;
        public Dictionary<EDocuments, bool> DocumentsLog;
        public Dictionary<ECharacters, bool> ConversationLog;

        /// <summary>
        /// Summary flags that the log handlers recompute after every update, so ScoreManager can
        /// read them without scanning the dictionaries.
        /// </summary>
        public bool AllLocationsChecked = false;
        public bool AllDocumentsRead = false;
        public bool AllCharactersSpokenWith = false;

        /// <summary>
        /// Stays None until an OnLocationChosen event arrives, and ClearUserData sets it back to
        /// None.
        /// </summary>
        public ELocationIds ChosenLocation = ELocationIds.None;



        /// <summary>
        /// Every handler added here is removed in OnDisable, so a disabled manager stops logging
        /// and no handler is attached twice when the object is enabled again.
        /// </summary>
        public void OnEnable()
        {
            Events.Location.OnLocationViewed += LogLocationVisited;
            Events.Location.OnLocationChosen += LogChosenLocation;
            Events.Documentation.OnDocumentViewed += LogDocumentViewed;
            Events.Character.OnConversationFinished += LogConversation;
            Events.Data.OnUserDataClear += ClearUserData;
        }



        public void OnDisable()
        {
            Events.Location.OnLocationViewed -= LogLocationVisited;
            Events.Location.OnLocationChosen -= LogChosenLocation;
            Events.Documentation.OnDocumentViewed -= LogDocumentViewed;
            Events.Character.OnConversationFinished -= LogConversation;
            Events.Data.OnUserDataClear -= ClearUserData;
        }



        void Awake()
        {
            // The dictionaries are built in Awake, which runs before OnEnable, so they already
            // exist when the first event reaches a handler.
            InitDictionaries();
        }


        private void InitDictionaries()
        {
            LocationLog = new Dictionary<ELocationIds, bool>
        {
            { ELocationIds.LocationA, false },
            { ELocationIds.LocationB, false },
            { ELocationIds.LocationC, false },
            { ELocationIds.LocationD, false },
            { ELocationIds.LocationE, false },
            { ELocationIds.LocationF, false },
            { ELocationIds.LocationG, false },
            { ELocationIds.LocationH, false },
            { ELocationIds.LocationI, false },
            { ELocationIds.LocationJ, false }
        };

            DocumentsLog = new Dictionary<EDocuments, bool>()
        {
            { EDocuments.CompanyPolicy, false },
            { EDocuments.CaseStudy1, false },
            { EDocuments.CaseStudy2, false },
            { EDocuments.CaseStudy3, false },
            { EDocuments.CulturalBackground, false }
        };

            ConversationLog = new Dictionary<ECharacters, bool>()
        {
            { ECharacters.LukasNovak, false },
            { ECharacters.CiaraOBrien, false }
        };
        }



        private void LogLocationVisited(ELocationIds locationId)
        {
            LocationLog[locationId] = true;

            // The flag turns true only once every one of the ten locations is set. Viewing a
            // location a second time changes nothing.
            AllLocationsChecked = LocationLog.All(x => x.Value == true);
        }



        private void LogDocumentViewed(EDocuments documentId)
        {
            DocumentsLog[documentId] = true;

            AllDocumentsRead = DocumentsLog.All(x => x.Value == true);
        }



        private void LogConversation(ECharacters characterId)
        {
            Debug.LogError($"Logging conversation with {characterId}");
            // Setting a value through the indexer adds the key if it is missing, so an id outside
            // the two listed characters would become a third entry that the All check also has to
            // see set.
            ConversationLog[characterId] = true;

            AllCharactersSpokenWith = ConversationLog.All(x => x.Value == true);
        }



        private void LogChosenLocation(ELocationIds locationId)
        {
            ChosenLocation = locationId;
        }



        private void ClearUserData()
        {
            // The keys are copied with ToList so that the dictionary is never written while its
            // own key collection is being enumerated. The dictionaries keep the same instances and
            // only their values go back to false.
            foreach (var location in LocationLog.Keys.ToList())
            {
                LocationLog[location] = false;
            }

            foreach (var document in DocumentsLog.Keys.ToList())
            {
                DocumentsLog[document] = false;
            }

            foreach (var character in ConversationLog.Keys.ToList())
            {
                ConversationLog[character] = false;
            }

            AllLocationsChecked = false;
            AllDocumentsRead = false;
            AllCharactersSpokenWith = false;

            ChosenLocation = ELocationIds.None;
        }
    }
}
