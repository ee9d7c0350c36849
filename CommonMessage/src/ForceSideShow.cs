/*
 * On Start, connects every direct child named BuyButton, InviteButton or CloseButton to one shared
 * click handler. That handler picks the action by the name of the object the event system has
 * selected, runs the matching handler and then hides this object, so each of the three buttons
 * closes the panel.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ForceSideShow : MonoBehaviour
{
    const string BUTTON_CLOSE = "CloseButton";
    const string BUTTON_BUY = "BuyButton";
    const string BUTTON_INVITE = "InviteButton";

    // Use this for initialization
    void Start()
    {
        init();
    }

    void init()
    {
        // Only direct children are scanned; buttons nested deeper get no listener.
        int count = transform.childCount;

        for (int i = 0; i < count; i++)
        {
            GameObject go = transform.GetChild(i).gameObject;

            if (go.name == BUTTON_BUY || go.name == BUTTON_INVITE || go.name == BUTTON_CLOSE)
            {
                addButtonListener(go);
            }
        }
    }

    void addButtonListener(GameObject go)
    {
        Button button = go.GetComponent<Button>();
        button.onClick.AddListener(onButtonClick);
    }

    void onButtonClick()
    {
        // The button is found by the event system's selected object name, so the child names must
        // match the constants exactly.
        switch (EventSystem.current.currentSelectedGameObject.name)
        {
            case BUTTON_BUY:
                onBuyBtnClick();
                break;
            case BUTTON_INVITE:
                onInviteBtnClick();
                break;
            case BUTTON_CLOSE:
                onCloseBtnClick();
                break;
        }

        // Dismiss runs after every click, including one whose name matches no case.
        dismiss();
    }

    #region BUTTON_CLICK
    void onBuyBtnClick()
    {

    }

    void onInviteBtnClick()
    {

    }

    void onCloseBtnClick()
    {

    }
    #endregion

    void dismiss()
    {
        gameObject.SetActive(false);
    }
}
