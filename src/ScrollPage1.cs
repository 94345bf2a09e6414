/*
 * Pages a horizontal ScrollRect through a page count set from outside, snapping to a page after
 * each drag. Page width scales with gameMenu's width at 420 per 640 units. Moving forward asks
 * gameMenu to build the next page once, tracked by its pageflag array. A page counter text is
 * updated when it is shown.
 */
using UnityEngine; 
using UnityEngine.UI; 
using UnityEngine.EventSystems; 
using UnityEngine.Events; 
  
public class ScrollPage1 : ScrollRect { 
    public gameMenu MainScript;
    public GameObject target;
    private float _pageWidth; 
    private RectTransform _rectTransform; 
    private RectTransform _contentRectTransform; 
    private float _startingNormalizedPosition; 
    private float _startingPosition; 
    public int _pageIndex;  
    public int oldpageindex;
    private float _endNormalizedPosition;
    private bool _isDragging; 
     
    public int pages;

    private void Awake() 
    { 
        _rectTransform = GetComponent<RectTransform>(); 
        _contentRectTransform = content.GetComponent<RectTransform>();
    }

    private void Start() 
    { 
        normalizedPosition = new Vector2(0.0f, 0.0f); 

        _startingPosition = _contentRectTransform.anchoredPosition.x;

        if ( MainScript == null ){

            GameObject g = GameObject.Find("GameSystem");
            MainScript = g.GetComponent<gameMenu>(); 
		}

        // Starting at -1 makes the first GotoPage reset the content's y, because no page matches
        // it.
        oldpageindex = -1;
    }

    void Update () {}

    public void initial(){
        GameObject eventsystemGameObject = GameObject.Find("EventSystem");
        PointerEventData eventData= new PointerEventData (eventsystemGameObject.GetComponent<EventSystem> ()); 
        // This calls the ScrollRect's own drag start and end, so the paging logic in the overrides
        // below does not run.
        base.OnBeginDrag( eventData ); 
        base.OnEndDrag( eventData ); 
    }

    
    public override void OnBeginDrag( PointerEventData Eventdata ) { 

        base.OnBeginDrag( Eventdata ); 
         
        _startingNormalizedPosition = _contentRectTransform.anchoredPosition.x; 
    } 
  
    public override void OnEndDrag( PointerEventData Eventdata ) { 

        base.OnEndDrag( Eventdata ); 
         
        var diffPosition = _contentRectTransform.anchoredPosition.x - _startingNormalizedPosition;
        // Example: a width of 1280 gives 840 per page, so a drag must exceed 140 to turn a page.
        _pageWidth =  420f * MainScript.width / 640f;
        
        if ( diffPosition > 0 && diffPosition > _pageWidth / 6 ) { 
            _pageIndex--; 
        } 
        else if ( diffPosition < 0 && diffPosition < - ( _pageWidth / 6 ) ) { 
            _pageIndex++; 
        } 
         
        if ( _pageIndex < 0 ) { 
            _pageIndex = 0; 
        } else if ( _pageIndex > pages - 1 ) { 
            _pageIndex = pages - 1; 
        } 

        GotoPage( _pageIndex ); 
   } 
  
   public void GotoPage( int page_index ) { 

   		// The page after the current one is created before it is reached. The flag keeps
   		// extraScroll_Create from being called twice for the same page.
   		if(page_index > 0 && (_pageIndex + 1 < pages) && !MainScript.pageflag[_pageIndex + 1]){

   			MainScript.extraScroll_Create(_pageIndex + 1);
   			MainScript.pageflag[_pageIndex + 1] = true;
   		}

   		// Covers GotoPage being called before any drag has set the width.
   		if(_pageWidth == 0) _pageWidth = 420f * MainScript.width / 640f;

        var moveTo = _startingPosition - ( page_index * _pageWidth ); 
        var currentPos = base.content.anchoredPosition; 
        velocity = new Vector2( 0f, 0f );//慣性を消す

        // Changing page resets the vertical scroll to 0, while staying on the same page keeps it.
        if(oldpageindex == _pageIndex){
 	       base.content.anchoredPosition = new Vector2( moveTo, currentPos.y );
        }else{
        	base.content.anchoredPosition = new Vector2( moveTo, 0 );
        }

        oldpageindex = _pageIndex;

        if(MainScript.ExtraPageview.activeSelf){
        	MainScript.ExtraPageview.GetComponent<Text>().text = (_pageIndex+1).ToString() + " / " + pages.ToString();
        }
   } 
} 
