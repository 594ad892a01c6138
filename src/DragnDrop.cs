/*
 * Lets a UI element follow the mouse while dragged. On release, it snaps onto its assigned goal if
 * close enough; otherwise it returns to its start with an error sound, and a successful drop locks
 * it in place.
 */
using UnityEngine;

public class DragnDrop : MonoBehaviour
{
    Transform startPos;
    public bool canMove = true;

    [SerializeField]
    Transform goalPos;

    [SerializeField]
    AudioClip plopFX;


    public void DragTime()
    {
        if (!canMove)
        {
            return;
        }
        // Assigns screen pixel coordinates directly, so the 80 threshold in LetGo is measured in
        // those same units.
        transform.position = Input.mousePosition;
    }
    public void LetGo()
    {
        // SetStart must have been called before any release, since both failure paths read
        // startPos.
        if(goalPos == null)
        {
            transform.position = startPos.position;
            SoundManager.instance.error();
            return;
        }
        if (Vector3.Distance(transform.position, goalPos.position) <= 80f)
        {
            transform.position = goalPos.position;
            SoundManager.instance.playFX(plopFX);
            canMove = false;

        }
        else
        {
            transform.position = startPos.position;
            SoundManager.instance.error();
        }

    }
    public void SetStart(Transform start)
    {
        startPos = start;
        transform.position = startPos.position;
    }
    public void SetTarget(Transform targ)
    {
        goalPos = targ;
    }
}
