/*
 * Keeps one object alive across scenes and registers it with GameController as
 * ref_inAPpCustomeEvents, so that purchase handling can pass a bought item's id to any
 * UIEventTrigger listeners.
 */
using System;
using UnityEngine;

public class InAppCustomEvents : MonoBehaviour
{
    private static bool isCreated = false;
    public static event Action<int> UIEventTrigger;

    void Awake()
    {
        // Ref
        if (!isCreated)
            Singleton<GameController>.Instance.ref_inAPpCustomeEvents = this;
        gameObject.name = GetType().ToString();

        // Keep a single instance between scenes
        if (!isCreated)
        {
            DontDestroyOnLoad(this);
            isCreated = true;
        }
        else
        {
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// Raises UIEventTrigger with the id; nothing happens when no handler is attached.
    /// </summary>
    public void PurchaseSuccesCallBackToUI(int id)
    {
        if (UIEventTrigger != null)
        {
            UIEventTrigger(id);
        }
    }
}
