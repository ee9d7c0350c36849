/*
 * Keeps one scene-persistent instance that sets up store payments in Awake. It maps a game id to
 * its chip sprite for the normal and payment screens. An id at or past the end of a list gives
 * null, and the id must not be negative.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UtilLayer : MonoBehaviour
{

    [SerializeField]
    private List<Sprite> chipIcons;
    [SerializeField]
    private List<Sprite> chipIconsPaymentWindow;
	private static UtilLayer instance;

	void Awake()
    {
        instance = this;
        DontDestroyOnLoad(this);
        PaymentUtils.Instance.initStorePayments(gameObject);
    }

    public static UtilLayer Instance
    {
		get { return instance; }
	}

    void OnDestroy()
    {
        // Cleared only if this is still the registered instance, so a newer instance is kept.
        if (instance == this) instance = null;
    }

    public Sprite getChip(int gameID)
    {
        if (chipIcons.Count <= gameID)
        {
            return null;
        }
        return chipIcons[gameID];
    }

    public Sprite getPaymentChip(int gameID)
    {
        if (chipIconsPaymentWindow.Count <= gameID)
        {
            return null;
        }
        return chipIconsPaymentWindow[gameID];
    }
}
