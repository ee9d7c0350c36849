/*
 * Each frame, Rowdy is rotated toward TargetPos at 5 degrees per second. Once it arrives, the
 * target alternates between FromPos and ToPos. Key P prints at most the first 25 characters of
 * str. Key Q puts NumberIMage on the second card image with a fixed size. SetNativeCheck instead
 * sizes the first image to its sprite's native size.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class JaiGu : MonoBehaviour
{
    public RectTransform thisRect;
    public Ease EaseVariety;
    public float Speed;
    public bool IsLoopRequired;
    public LoopType Looptyp;

    public AudioClip au;
    public AudioSource audioSource;

    public RectTransform CardRect1;
    public Image CardImage1;

    public RectTransform CardRect2;
    public Image CardImage2;
    public Sprite NumberIMage;

    public GameObject obj1;
    string str;

    public Vector3 FromPos;
    public Vector3 ToPos;

    public Vector3 TargetPos;
    public GameObject Rowdy;

    public int directionChecker;
    
    // Use this for initialization
    void Start()
    {
    }

    public void playSound(AudioClip audioName)
    {
        audioSource.PlayOneShot(audioName);
    }

    void booooool(bool status)
    {
        Debug.LogError(status);
    }

    void SetNativeCheck()
    {
        CardImage1.sprite = NumberIMage;
        CardImage1.SetNativeSize();
    }

    void manualCheck()
    {
        CardImage2.sprite = NumberIMage;
        // Unlike SetNativeCheck, the sprite's native size is ignored and the rect is forced to
        // 26x33.
        CardRect2.sizeDelta = new Vector2(26, 33);
    }
  void Update()
  {
      
    Rowdy.transform.rotation = Quaternion.RotateTowards(Rowdy.transform.rotation, Quaternion.Euler(TargetPos), 5*Time.deltaTime);
     
      
      print(Rowdy.transform.eulerAngles);
      // Unity's Vector3 == allows a tiny tolerance, and RotateTowards stops exactly on the target,
      // so this fires on arrival. That only happens if the read-back euler angles can match
      // TargetPos.
      if (Rowdy.transform.eulerAngles == TargetPos)
      {
          // The counter starts at 0, so successive targets run FromPos, ToPos, FromPos, and so on.
          if(directionChecker%2==0)
          {
              TargetPos= FromPos;
          }
          else
          {
              TargetPos= ToPos;
          }
          directionChecker++;
      }

        
       

        if (Input.GetKeyDown(KeyCode.P))
        {
            string substring = string.Empty;
            // The null check and the length test keep Substring from reading past the end. Shorter
            // or null strings are printed as they are.
            if(str != null && str.Length>25)
            {
                substring = str.Substring(0, 25);
            }
            else
            {
                substring = str;
            }
            
            print(substring);

        }
        if (Input.GetKeyDown(KeyCode.Q))
        {
            manualCheck();
        }
    }

    void OnFlipfinish()
    {
    }
}
