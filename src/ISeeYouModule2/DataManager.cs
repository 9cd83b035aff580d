/*
 * Records the player's choices in Module 2 from dialogue and goal events: which intro options were
 * picked, which conversations are complete, which goal definitions are unlocked, and the three
 * definitions finally selected. ScoreManager reads these collections after play. Handlers are
 * attached in OnEnable and detached in OnDisable. OnUserDataClear rebuilds every collection in its
 * starting state.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace ISeeYouModule2
{
    public class DataManager : MonoBehaviour
    {
        public Dictionary<ECharacters, bool> ConversationLog;

        /// <summary>
        /// UnlockedDefinitions is filled by OnGoalDefinitionUnlocked events and also decides
        /// whether a character's conversation counts as complete.
        /// </summary>
        public Dictionary<EIntroChoices, bool> IntroChoices;
        public Dictionary<EGoalDefinitions, bool> UnlockedDefinitions;
        /// <summary>
        /// Holds the selections in the order they were received: first, second, then third choice.
        /// </summary>
        public List<EGoalDefinitions> ChosenDefinitions;

        /// <summary>
        /// Becomes true once all three entries in ConversationLog are true. This can happen through
        /// a finished-conversation event or through goal unlocks.
        /// </summary>
        public bool AllCharactersSpokenWith;



        public void OnEnable()
        {
            Events.Character.OnConversationFinished += LogConversation;
            Events.Conversation.OnIntroChoiceSelected += LogIntroChoice;
            Events.Conversation.OnGoalDefinitionUnlocked += LogGoalUnlocked;
            Events.GoalDefinition.OnGoalsSelected += LogChosenDefinitions;
            Events.Data.OnUserDataClear += ClearUserData;
        }



        public void OnDisable()
        {
            Events.Character.OnConversationFinished -= LogConversation;
            Events.Conversation.OnIntroChoiceSelected -= LogIntroChoice;
            Events.Conversation.OnGoalDefinitionUnlocked -= LogGoalUnlocked;
            Events.GoalDefinition.OnGoalsSelected -= LogChosenDefinitions;
            Events.Data.OnUserDataClear -= ClearUserData;
        }



        public void Awake()
        {
            InitDictionaries();
            // Both initialisers run in Awake, before OnEnable attaches the handlers that use these
            // collections.
            InitLists();
        }



        private void InitDictionaries()
        {

            IntroChoices = new Dictionary<EIntroChoices, bool>
        {
            {EIntroChoices.Deliverables, false },
            {EIntroChoices.Island, false },
            {EIntroChoices.GoalSetting, false }
        };

            ConversationLog = new Dictionary<ECharacters, bool>
        {
            { ECharacters.CiaraOBrien, false },
            { ECharacters.CorneliuIonesca, false },
            { ECharacters.MonicaVega, false }
        };


            // Definitions C, D and L start unlocked. None of them appears in the sets that
            // CheckConversationComplete tests.
            UnlockedDefinitions = new Dictionary<EGoalDefinitions, bool>
        {
            { EGoalDefinitions.DefinitionA, false },
            { EGoalDefinitions.DefinitionB, false },
            { EGoalDefinitions.DefinitionC, true },
            { EGoalDefinitions.DefinitionD, true },
            { EGoalDefinitions.DefinitionE, false },
            { EGoalDefinitions.DefinitionF, false },
            { EGoalDefinitions.DefinitionG, false },
            { EGoalDefinitions.DefinitionH, false },
            { EGoalDefinitions.DefinitionI, false },
            { EGoalDefinitions.DefinitionJ, false },
            { EGoalDefinitions.DefinitionK, false },
            { EGoalDefinitions.DefinitionL, true }
        };
        }



        public void InitLists()
        {
            ChosenDefinitions = new List<EGoalDefinitions>();
        }



        private void LogIntroChoice(EIntroChoices introChoice)
        {
            IntroChoices[introChoice] = true;
        }



        private void LogConversation(ECharacters characterid)
        {
            // Setting a value through the indexer adds an unknown character as a new key. The All
            // check would then also need that key to be true.
            ConversationLog[characterid] = true;

            AllCharactersSpokenWith = ConversationLog.All(x => x.Value == true);
        }



        private void LogGoalUnlocked(EGoalDefinitions goalDefinition)
        {
            // After each unlock, all three characters are checked again. Any character whose three
            // definitions are now unlocked is marked as spoken with.
            UnlockedDefinitions[goalDefinition] = true;

            // For example, once A, E and F are all unlocked, the first character's conversation is
            // logged even if no OnConversationFinished event was raised for it.
            CheckConversationComplete(ECharacters.CiaraOBrien, new[] { EGoalDefinitions.DefinitionA, EGoalDefinitions.DefinitionE, EGoalDefinitions.DefinitionF });
            CheckConversationComplete(ECharacters.CorneliuIonesca, new[] { EGoalDefinitions.DefinitionB, EGoalDefinitions.DefinitionJ, EGoalDefinitions.DefinitionK });
            CheckConversationComplete(ECharacters.MonicaVega, new[] { EGoalDefinitions.DefinitionG, EGoalDefinitions.DefinitionH, EGoalDefinitions.DefinitionI });

        }

        private void CheckConversationComplete(ECharacters character, params EGoalDefinitions[] definitionsToCheck)
        {
            // Returns early for a character already logged, so LogConversation runs at most once
            // per character along this path. The lookup throws if the character is not in
            // ConversationLog.
            if(ConversationLog[character]) { return; }

            // True only when every listed definition is unlocked. A definition that is missing
            // from UnlockedDefinitions would throw KeyNotFoundException here.
            var complete = definitionsToCheck.All(definition => UnlockedDefinitions[definition]);

            if(complete)
            {
                LogConversation(character);
            }

        }

        private void LogChosenDefinitions(EGoalDefinitions firstChoice, EGoalDefinitions secondChoice, EGoalDefinitions thirdChoice)
        {
            // The list is only ever added to, so a second OnGoalsSelected event before a clear
            // leaves six entries. With six entries ScoreManager's exact-sequence check can no
            // longer match.
            ChosenDefinitions.Add(firstChoice);
            ChosenDefinitions.Add(secondChoice);
            ChosenDefinitions.Add(thirdChoice);
        }



        private void ClearUserData()
        {
            // The old instances are emptied before new ones replace them, so code still holding a
            // reference to an old collection sees it empty. UnlockedDefinitions is not emptied but
            // is replaced in the same way.
            IntroChoices.Clear();
            ConversationLog.Clear();
            ChosenDefinitions.Clear();
            AllCharactersSpokenWith = false;

            InitDictionaries();
            InitLists();
        }
    }
}
