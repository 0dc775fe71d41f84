/*
 * Turns mouse button 0 and touches into press and release events while started and not paused. A
 * press raycasts at the pointer and stores the hit object's tag, or "world" on a miss, and raises
 * onMouseDownEvent with it. A release raises onMouseUpEvent with that same stored tag, so it
 * reports where the press began.
 */
using UnityEngine;

public class MouseDownDispatcher : MonoBehaviour 
{    
    public delegate void OnMouse(string tag = null);
    public event OnMouse onMouseDownEvent;
    public event OnMouse onMouseUpEvent;

    private bool _started;
    private string _targetTag = "world";
    
    public void start() 
    {
        _started = true;
    }
    
    public void stop() 
    {        
        _started = false;
    }
    
    void Update() 
    {        
        // Nothing is sent until start is called, or while timeScale is zero.
        if (!_started || Time.timeScale == 0) 
        {
            return;
        }

        if (Input.GetMouseButtonDown(0)) 
        {
            onMouseDown();
        }

        if (Input.GetMouseButtonUp(0)) 
        {
            onMouseUp();
        }

        // Touches are read too; on devices that also emulate the mouse, a touch the mouse already
        // reported in this frame is not reported again.
        foreach (Touch touch in Input.touches) 
        {
            if (touch.phase == TouchPhase.Began && !Input.GetMouseButtonDown(0)) 
            {
                onMouseDown();
            }

            if (touch.phase == TouchPhase.Ended && !Input.GetMouseButtonUp(0)) 
            {
                onMouseUp();
            }
        }
    }

    void onMouseDown() 
    {
        Vector3 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        // A zero-direction raycast hits the 2D collider that contains the point.
        RaycastHit2D hit = Physics2D.Raycast(mousePos, Vector2.zero);

        // The tag is reset on each press so that a miss does not keep the previous hit's tag.
        _targetTag = "world";
        if (hit.transform != null)
        {
            _targetTag = hit.transform.tag;
        }

        if (onMouseDownEvent != null) 
        {
            onMouseDownEvent(_targetTag);
        }
    }

    void onMouseUp() 
    {      
        if (onMouseUpEvent!= null) 
        {            
            // The tag comes from the last press, not from where the release happens.
            onMouseUpEvent(_targetTag);
        }
    }
}
