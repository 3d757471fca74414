/*
 * Swaps a menu between two GameObjects and slides four PanelSlider icons in or out. SlideIn shows
 * mKaiB in place of mKaiA and starts the icons. SlideOut runs only while mKaiB is active, and it
 * restores mKaiA when it finishes. Each coroutine polls the icons every frame until all four
 * return true from GetMoveFlag.
 */
using UnityEngine;
using System.Collections;

public class MenuAnime : MonoBehaviour
{
    public GameObject mKaiA;
    public GameObject mKaiB;
    public GameObject[] mIconGameObject;
    public PanelSlider[] mIconObject;

    /// <summary>
    /// Set from the start of SlideIn or SlideOut until its coroutine leaves the polling loop;
    /// callers read it through GetMoveFlag.
    /// </summary>
    private bool mToMove;

    private void Awake()
    {
        mKaiA.SetActive(true);
        mKaiB.SetActive(false);
        mToMove = false;
    }

    public void SlideOut()
    {
        if (mKaiB.activeSelf)
        {
            mToMove = true;
            StartCoroutine( _SlideOut());
        }
    }

    public IEnumerator _SlideOut()
    {
        // Indexes 0 to 3 are hard-coded, so mIconObject and mIconGameObject each need at least
        // four entries.
        for (int i = 0; i < 4; i++)
        {
            mIconObject[i].SlideOut();
        }

        while (true)
        {
            // count is taken before the yield and tested after it, so the loop ends one frame
            // after a pass where no icon returned false.
            int count = 0;
            for (int i = 0; i < 4; i++)
            {
                if (mIconObject[i].GetMoveFlag() == false)
                {
                    count++;
                }
            }
            yield return 0;

            if (count == 0)
            {
                break;
            }            
        }

        mToMove = false;
        mKaiA.SetActive(true);
        mKaiB.SetActive(false);
    }

    public void SlideIn()
    {
        mToMove = true;
        StartCoroutine(_SlideIn());
    }

    public IEnumerator _SlideIn()
    {
        mKaiA.SetActive(false);
        mKaiB.SetActive(true);

        for (int i = 0; i < 4; i++)
        {
            mIconGameObject[i].SetActive(true);
            mIconObject[i].SlideIn();
        }

        while (true)
        {
            int count = 0;
            for (int i = 0; i < 4; i++)
            {
                if (mIconObject[i].GetMoveFlag() == false)
                {
                    count++;
                }
            }
            yield return 0;

            if (count == 0)
            {
                break;
            }
        }
        mToMove = false;
    }

    public bool GetMoveFlag()
    {
        return (mToMove);
    }
}
