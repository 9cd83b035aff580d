// Stand-in for the PixelCrushers Dialogue System asset, written for this project: sequences start the
// project's sequencer commands as a conversation's Sequence field would, and a MoonSharp script holds the
// Lua environment (its Variable table) that Lua observers watch. No conversations or dialogue UI.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using MoonSharp.Interpreter;
using UnityEngine;
using PixelCrushers.DialogueSystem.SequencerCommands;

namespace PixelCrushers.DialogueSystem
{
    public class Usable : MonoBehaviour { }

    public enum LuaWatchFrequency { EveryUpdate, EveryDialogueEntry, EndOfConversation }

    public delegate void LuaChangedDelegate(LuaWatchItem luaWatchItem, Lua.Result newValue);

    public class LuaWatchItem
    {
        public string luaExpression;
        public LuaWatchFrequency frequency;
        public LuaChangedDelegate luaChangedHandler;
        internal string currentValue;

        /// <summary>Calls the handler when the expression's value is not what it was.</summary>
        internal void Check()
        {
            Lua.Result result = Lua.Run("return " + luaExpression);
            if (result.asString == currentValue) return;
            currentValue = result.asString;
            luaChangedHandler(this, result);
        }
    }

    public static class Lua
    {
        static Script _environment;

        internal static Script Environment
        {
            get
            {
                if (_environment == null)
                {
                    _environment = new Script();
                    // Only the Variable table exists; the asset also sets up Actor, Item and
                    // Location tables, which Lua code here would find nil.
                    _environment.DoString("Variable = {}");
                }
                return _environment;
            }
        }

        public struct Result
        {
            internal DynValue value;

            public string asString { get { return value == null ? string.Empty : value.ToPrintString(); } }
        }

        public static Result Run(string luaCode)
        {
            return new Result { value = Environment.DoString(luaCode) };
        }
    }

    /// <summary>Checks the EveryUpdate observers each frame.</summary>
    public class DialogueManager : MonoBehaviour
    {
        static DialogueManager _instance;
        readonly List<LuaWatchItem> _observers = new List<LuaWatchItem>();

        static DialogueManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new GameObject("Dialogue Manager").AddComponent<DialogueManager>();
                    DontDestroyOnLoad(_instance.gameObject);
                }
                return _instance;
            }
        }

        public static void AddLuaObserver(string luaExpression, LuaWatchFrequency frequency, LuaChangedDelegate luaChangedHandler)
        {
            var item = new LuaWatchItem { luaExpression = luaExpression, frequency = frequency, luaChangedHandler = luaChangedHandler };
            item.currentValue = Lua.Run("return " + luaExpression).asString;
            Instance._observers.Add(item);
        }

        public static void RemoveLuaObserver(string luaExpression, LuaWatchFrequency frequency, LuaChangedDelegate luaChangedHandler)
        {
            if (_instance != null) _instance._observers.RemoveAll(o => o.luaExpression == luaExpression && o.frequency == frequency && o.luaChangedHandler == luaChangedHandler);
        }

        /// <summary>Starts each command of the sequence ("Name(arg, ...); ...") as the component SequencerCommandName.</summary>
        public static void PlaySequence(string sequence)
        {
            // Every command starts at once: an @ time after the parenthesis is not matched and is
            // ignored, unlike the asset, which waits for it.
            foreach (Match command in Regex.Matches(sequence, @"(\w+)\s*\(([^)]*)\)"))
            {
                string typeName = "SequencerCommand" + command.Groups[1].Value;
                Type type = AppDomain.CurrentDomain.GetAssemblies().Select(a =>
                    a.GetType(typeof(SequencerCommand).Namespace + "." + typeName) ?? a.GetType(typeName)).FirstOrDefault(t => t != null);
                if (type == null)
                {
                    Debug.LogWarning("Can't find sequencer command " + command.Value);
                    continue;
                }
                var sequencerCommand = (SequencerCommand)Instance.gameObject.AddComponent(type);
                sequencerCommand.parameters = command.Groups[2].Value.Split(',').Select(p => p.Trim()).ToArray();
            }
        }

        /// <summary>
        /// Observers of the other two frequencies are never checked here, as there are no
        /// conversations; the asset checks them at dialogue entries and conversation ends.
        /// </summary>
        void Update()
        {
            foreach (LuaWatchItem item in _observers.Where(o => o.frequency == LuaWatchFrequency.EveryUpdate).ToList()) item.Check();
        }
    }
}

namespace PixelCrushers.DialogueSystem.SequencerCommands
{
    public class SequencerCommand : MonoBehaviour
    {
        internal string[] parameters = new string[0];

        public bool GetParameterAsBool(int i, bool defaultValue = false)
        {
            bool value;
            return i < parameters.Length && bool.TryParse(parameters[i], out value) ? value : defaultValue;
        }

        /// <summary>Ends the command.</summary>
        public void Stop()
        {
            Destroy(this);
        }
    }
}
