/*
 * On Start, connects every direct child named CloseButton or ForceShowButton to one click handler.
 * The handler tells the buttons apart by the name of the object the event system has selected,
 * runs the matching handler and then hides this object.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ForceShowToolTip : MonoBehaviour
{

    const string BUTTON_CLOSE = "CloseButton";
    const string BUTTON_FORCE_SIDE_SHOW = "ForceShowButton";

    // Use this for initialization
    void Start()
    {
        init();
    }

    void init()
    {
        // Only direct children are scanned; deeper descendants with these names get no listener.
        int count = transform.childCount;

        for (int i = 0; i < count; i++)
        {
            GameObject go = transform.GetChild(i).gameObject;

            if (go.name == BUTTON_FORCE_SIDE_SHOW || go.name == BUTTON_CLOSE)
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
        // The switch relies on the selected object being the clicked button. dismiss runs after
        // any click, whatever the name.
        switch (EventSystem.current.currentSelectedGameObject.name)
        {
            case BUTTON_FORCE_SIDE_SHOW:
                onForceSideShowClick();
                break;
            case BUTTON_CLOSE:
                onCloseBtnClick();
                break;
        }

        dismiss();
    }

    #region BUTTON_CLICK
    void onForceSideShowClick()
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
