/*
 * Turns a horizontal ScrollRect into a four-page snapping pager. Awake caches the transforms.
 * Start derives the page width from the content width and records the content's resting x. After
 * each drag the content snaps to a whole page, and the page-indicator images are updated from
 * gameMenu's atlas.
 */
using UnityEngine; 
using UnityEngine.UI; 
using UnityEngine.EventSystems; 
using UnityEngine.Events; 
  
public class ScrollPage : ScrollRect { 
    public gameMenu MainScript;
    public GameObject target;
    private float _pageWidth; 
    private RectTransform _rectTransform; 
    private RectTransform _contentRectTransform; 
    private float _startingNormalizedPosition; 
    private float _startingPosition; 
    public int _pageIndex;
    private float _endNormalizedPosition;
    private bool _isDragging; 

    int pages;


    private void Awake() 
    { 
        pages = 4;
        _rectTransform = GetComponent<RectTransform>(); 
        _contentRectTransform = content.GetComponent<RectTransform>();
    }

    private void Start() 
    { 
        normalizedPosition = new Vector2(0.0f, 0.0f); 
         
        float contentSizeX = _contentRectTransform.GetComponent<RectTransform>().rect.width; 
        // The content is split evenly into four pages, for example a width of 2400 gives 600 per
        // page.
        _pageWidth = contentSizeX / pages; 
        _startingPosition = _contentRectTransform.anchoredPosition.x;

        if ( MainScript == null ){

            GameObject g = GameObject.Find("GameSystem");
            MainScript = g.GetComponent<gameMenu>(); 
		}
    }

    private void Update() 
    { 
   }

   public override void OnBeginDrag( PointerEventData Eventdata ) { 

        base.OnBeginDrag( Eventdata ); 
         
        _startingNormalizedPosition = _contentRectTransform.anchoredPosition.x; 
   } 
  
   public override void OnEndDrag( PointerEventData Eventdata ) { 

        base.OnEndDrag( Eventdata ); 
         
        var diffPosition = _contentRectTransform.anchoredPosition.x - _startingNormalizedPosition; 
         
        // A drag counts as a page turn only past a sixth of a page. With 600-wide pages, moving
        // right by 150 goes back one page, while 80 snaps back to the same page.
        if ( diffPosition > 0 && diffPosition > _pageWidth / 6 ) { 
            _pageIndex--; 
        } 
        else if ( diffPosition < 0 && diffPosition < - ( _pageWidth / 6 ) ) { 
            _pageIndex++; 
        } 
         
        // Clamping keeps the index in the range 0 to 3.
        if ( _pageIndex < 0 ) { 
            _pageIndex = 0; 
        } else if ( _pageIndex > pages - 1 ) { 
            _pageIndex = pages - 1; 
        } 

        GotoPage( _pageIndex ); 
   } 
  
   public void GotoPage( int page_index ) {

        var moveTo = _startingPosition - ( page_index * _pageWidth ); 
        var currentPos = base.content.anchoredPosition; 

        // Zeroing velocity stops the ScrollRect's inertia from carrying the content past the
        // snapped page.
        velocity = new Vector2( 0f, 0f );//慣性を消す
        base.content.anchoredPosition = new Vector2( moveTo, currentPos.y ); 


		// Indicators are found by name, Point1 to Point4: the current one gets the page_num1
		// sprite and all the others page_num.
		GameObject slider = GameObject.Find( "Point"+(page_index+1).ToString() );
		int id = MainScript.atlas_index( MainScript.atlas0 , "page_num1" );
		slider.GetComponent<Image>().sprite = MainScript.atlas0[id];

		id = MainScript.atlas_index( MainScript.atlas0 , "page_num" );
		for(int i = 0 ; i < pages ; i++){
			if(i != page_index){
				GameObject point = GameObject.Find( "Point"+(i+1).ToString() );
				point.GetComponent<Image>().sprite = MainScript.atlas0[id];
			}
		}
   } 
} 
