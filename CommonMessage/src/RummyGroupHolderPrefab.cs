/*
 * Pooled holder bar for a card group. Every instance adds itself to a static list in Awake and
 * hides itself in Start. spawn activates and styles the first inactive instance, and deactiveAll
 * returns all instances to the pool. A holder's index is its position in the list. That index
 * alternates the colour of invalid groups and is passed to RummyHandCards when the holder's
 * add-here button is clicked. animateAddHereButton slides that button between its resting place
 * and the hidden offset set in OnEnable.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class RummyGroupHolderPrefab : MonoBehaviour
{
    [SerializeField]
    private Image leftEdge;

    [SerializeField]
    private Image rightEdge;

    [SerializeField]
    private Image middleBar;

    [SerializeField]
    private Image addHereSprite;

    private int index;
    private static List<RummyGroupHolderPrefab> holderPool;

    public static RummyGroupHolderPrefab spawn(bool isValid, Vector3 position, float width, bool leftScreenEdge, bool rightScreenEdge)
    {
        foreach (RummyGroupHolderPrefab view in holderPool)
        {
            if (!view.gameObject.activeSelf)
            {
                // position arrives as the span's left edge, and adding half the width moves it to
                // the midpoint. For example, x 100 with width 200 gives x 200.
                position.x += width / 2;
                view.transform.localPosition = position;

                int type;
                if (isValid)
                {
                    type = 0;
                }
                else
                {
                    // Valid groups always use type 0. Invalid groups switch between types 1 and 2
                    // by pool index, so neighbouring invalid holders differ.
                    type = view.index % 2 == 0 ? 1 : 2;
                }

                if (leftScreenEdge)
                {
                    // The second argument selects the sprite piece: 1 for an edge at the screen
                    // border, 0 for an inner edge, and 2 for the middle bar.
                    view.leftEdge.sprite = RummySprites.Instance.getGroupHolder(type, 1);
                }
                else
                {
                    view.leftEdge.sprite = RummySprites.Instance.getGroupHolder(type, 0);
                }

                if (rightScreenEdge)
                {
                    view.rightEdge.sprite = RummySprites.Instance.getGroupHolder(type, 1);
                }
                else
                {
                    view.rightEdge.sprite = RummySprites.Instance.getGroupHolder(type, 0);
                }

                view.middleBar.sprite = RummySprites.Instance.getGroupHolder(type, 2);
                view.addHereSprite.sprite = RummySprites.Instance.getAddHereButton(type);


                RectTransform transform = view.transform as RectTransform;
                Vector2 sizeDelta = transform.sizeDelta;
                sizeDelta.x = width;
                transform.sizeDelta = sizeDelta;

                view.gameObject.SetActive(true);

                return view;
            }
        }
        // Reached when every pooled view is already active.
        return null;
    }

    public static void deactiveAll()
    {
        if (holderPool != null)
        {
            for (int i = holderPool.Count, n = 0; n < i; n++)
            {
                holderPool[n].gameObject.SetActive(false);
            }
        }
    }

    public static List<RummyGroupHolderPrefab> activeHolders
    {
        get
        {
            List<RummyGroupHolderPrefab> list = new List<RummyGroupHolderPrefab>();

            for (int i = holderPool.Count, n = 0; n < i; n++)
            {
                RummyGroupHolderPrefab holder = holderPool[n];
                if (holder.gameObject.activeSelf)
                {
                    list.Add(holder);
                }
            }

            return list;
        }
    }

    public void animateAddHereButton(bool show, float duration)
    {
        float yPos = 0;
        if (!show)
        {
            yPos = -addHereSprite.transform.GetComponent<RectTransform>().rect.height * 1.01f;
        }
        addHereSprite.transform.DOLocalMoveY(yPos, duration);
    }

    public void deactivate()
    {
        gameObject.SetActive(false);
    }

    void Awake()
    {
        if (holderPool == null)
        {
            holderPool = new List<RummyGroupHolderPrefab>();
        }
        // deactiveAll runs before spawning, and spawn scans the list in order. So after a reset,
        // the n-th holder spawned is the n-th entry, and this index matches the group's position.
        index = holderPool.Count;
        holderPool.Add(this);
    }

    void Start()
    {
        gameObject.SetActive(false);
    }

    void OnDestroy()
    {
        holderPool.Remove(this);
        // Dropping the empty list lets the next Awake start a fresh pool whose indices begin at 0.
        if (holderPool.Count <= 0)
        {
            holderPool = null;
        }
    }

    public void addHereClick()
    {
        RummyHandCards.Instance.onAddHereButtonClick(index);
    }

    void OnEnable()
    {
        // Each time the holder is shown, its add-here button starts just below the bar. This is
        // the same offset animateAddHereButton uses to hide it.
        addHereSprite.transform.localPosition = new Vector2(0, -addHereSprite.transform.GetComponent<RectTransform>().rect.height * 1.01f);
    }
}
