/*
 * Exposes StartCoroutine publicly so static code, such as LevelLoader, can start coroutines on
 * this object.
 */
using UnityEngine;
using System.Collections;

public class CoroutineController : MonoBehaviour
{
    public Coroutine Run(IEnumerator coroutine)
    {
        return StartCoroutine(coroutine);
    }
}
