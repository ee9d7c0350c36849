/*
 * Game-scene controller that adds no behaviour of its own; Start and Update only forward to
 * GameParentController.
 */
using DG.Tweening;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
public class SeepGameController : GameParentController
{
    /// <summary>
    /// The as cast returns null when the shared instance is a different controller type.
    /// </summary>
    public static new SeepGameController Instance { get { return ParentController.instance as SeepGameController; } }

    void Start()
    {
        base.Start();
    }

    void Update()
    {
        base.Update();
    }
}
