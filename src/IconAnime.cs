/*
 * Cycles the sprite of this object's Image through IconImage entries 0 to 3 while
 * SetIconButoon(true) is in effect, and shows entry 3 once it is switched off.
 */
using UnityEngine;
using UnityEngine.UI;

public class IconAnime : MonoBehaviour {

    public Sprite[] IconImage;

    bool mIsAnime = false;
    int AnimeWait = 0;
    Image mIcon = null;
    int AnimeCount = 0;
    int AnimeCountMax = 4;

    void Awake()
    {
        mIcon = gameObject.GetComponent<Image>();
    }

    public void SetIconButoon(bool bl)
    {
        mIsAnime = bl;
        if(!mIsAnime)
        {
            mIcon.sprite = IconImage[3];
        }
    }

	// Update is called once per frame
	void Update () 
    {
        if(!mIsAnime)
        {
            return;
        }

        // AnimeWait is reset to 0 and then raised to 1 below, so after the first change the sprite
        // advances every second frame.
        if(AnimeWait >= 2)
        {
            AnimeWait = 0;
            AnimeCount ++;
            AnimeCount = AnimeCount % AnimeCountMax;
            mIcon.sprite = IconImage[AnimeCount];
        }

        AnimeWait++;

	
	}

    public bool GetButtonFlag()
    {
        return mIsAnime;
    }
}
