/*
 * Holds a single popup canvas that survives scene loads. It gives other controllers three parent
 * transforms for popups, a busy cursor overlay with an optional message, and an asset-loading
 * image. Instance is set in Awake and cleared in OnDestroy only by the same object, and setCamera
 * switches the canvas between overlay and camera rendering.
 */
using UnityEngine;
using UnityEngine.UI;


public class PopupLayer : MonoBehaviour
{
    [SerializeField]
    private GameObject _layer1;
    [SerializeField]
    private GameObject _layer2;
    [SerializeField]
    private GameObject _layer3;
    [SerializeField]
    private Image _busyCursorLayer;

    [SerializeField]
    private Text _busyText;
    private static PopupLayer instance;
    public Image _assetLoadingLayer;

    [SerializeField]
    private Canvas canvas;
    public GameObject switchGameObj;

    public string BusyMessage
    {
        get { return _busyText.text; }
        set { _busyText.text = value; }
    }

    void Awake()
    {
        // A later PopupLayer's Awake replaces this reference.
        instance=this;
        DontDestroyOnLoad(this);
        _busyCursorLayer.rectTransform.sizeDelta = new Vector2(1500,1000);
    }

    public void setCamera(Camera camera)
    {
        // Both branches use sortingOrder 2. A null camera selects overlay mode, and any other
        // camera selects camera mode with that camera.
        if (camera == null)
        {
            canvas.renderMode = RenderMode.ScreenSpaceOverlay;
            canvas.sortingOrder = 2;
        }
        else
        {
            canvas.renderMode = RenderMode.ScreenSpaceCamera;
            canvas.sortingOrder = 2;
            canvas.worldCamera = camera;
        }

    }
    public static PopupLayer Instance
    {
        get
        {
            return instance;
        }
    }

    void OnDestroy()
    {
        if (instance == this) instance = null;
    }


    public Transform layer1
    {
        get
        {
            return _layer1.transform;
        }
    }

    public Transform layer2
    {
        get
        {
            return _layer2.transform;
        }

    }

    public Transform layer3
    {
        get
        {
            return _layer3.transform;
        }

    }

    /// <summary>
    /// Write-only. The text is cleared on every set, so a BusyMessage has to be assigned after
    /// enabling or it is wiped.
    /// </summary>
    public bool enableBusyCursor
    {
        set
        {
            if (value == true)
            {
                // Moved to last sibling only when shown, so it draws above the other children of
                // its parent.
                _busyCursorLayer.transform.SetAsLastSibling();    
            }
            _busyText.text = string.Empty;
            _busyText.gameObject.SetActive(value);
            _busyCursorLayer.gameObject.SetActive(value);


        }
    }

    public bool enableAssetLoading
    {
        set
        {
            _assetLoadingLayer.gameObject.SetActive(value);
        }
    }


    public bool hasBusyCursor
    {
        // Reads activeSelf, so it can return true even when a parent object is inactive.
        get { return _busyCursorLayer.gameObject.activeSelf; }
    }





}
