using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class PageScrollRect : ScrollRect
{
	private float pageWidth;
	private int prevPageIndex;
	public GameObject mArrowRight;
	public GameObject mArrowLeft;
	public bool mSetFlag;

    protected override void Awake()
    {
        base.Awake();

        // grid layoutの設定からページの幅を取得
        GridLayoutGroup layout = content.GetComponent<GridLayoutGroup>();
        // One page is one grid cell plus its spacing. The content needs a GridLayoutGroup, or
        // Awake throws.
        pageWidth = layout.cellSize.x + layout.spacing.x;
		mSetFlag = true;

    }
	public 	void SetGameObject(GameObject ar,GameObject al)
	{
		mArrowRight=ar;
		mArrowLeft=al;
	}
    public  override void OnBeginDrag(PointerEventData eventData)
    {
        base.OnBeginDrag(eventData);
    }
    public override void OnEndDrag(PointerEventData eventData)
    {
        base.OnEndDrag(eventData);

        // スクロール終了時にページを跨いでいれば、次のページまでスクロールされてしまうので、スクロールを止める
        StopMovement();

        // 最も近いページを取得
        // Page n sits at -n * pageWidth, as SetPage places it.
        int page = Mathf.RoundToInt(-content.anchoredPosition.x / pageWidth);

        // 現在のページのまま→簡単にフリックが出来るように
        if (page == prevPageIndex)
        {
            // A flick of at least 5 units in the last frame moves one page even if the page has
            // not changed: a drag to the left shows the next page.
            if (Mathf.Abs(eventData.delta.x) >= 5.0f)
                page -= (int)Mathf.Sign(eventData.delta.x);
        }
        // Only the pages the content holds, one a child.
        page = Mathf.Clamp(page, 0, content.childCount - 1);
		
		// スクロールビュー位置を設定
        float to = page * pageWidth;
		content.anchoredPosition = new Vector2(-to, content.anchoredPosition.y);
        prevPageIndex = page;



        if (mSetFlag && mArrowRight != null && mArrowLeft != null)
		{
			// Page 0 shows only the right arrow; any other page shows only the left, so the arrows
			// assume two pages.
			if (prevPageIndex == 0){
				mArrowRight.SetActive(true);
				mArrowLeft.SetActive(false);
			}else{
				mArrowRight.SetActive(false);
				mArrowLeft.SetActive(true);
			}
        }
    }

	public void SetPage(int index)
	{
		
		// スクロールビュー位置を設定
		float to = (index) * pageWidth;
		content.anchoredPosition = new Vector2(-to, content.anchoredPosition.y);
		prevPageIndex = index;

	}

	public void SetFlags(bool bl)
	{
		mSetFlag = bl;	
	}

	public int GetPage()
	{
		return prevPageIndex;						
	}


}
