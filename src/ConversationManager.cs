/*
 * Empty MonoBehaviour component whose built-in and custom method regions contain no members.
 */
using UnityEngine;

public class ConversationManager : MonoBehaviour
{
    #region Unity Built-in Methods
    #endregion

    #region Custom Methods
    #endregion 
}
