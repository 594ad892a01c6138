/*
 * Plays a short animated demonstration in which three strands, then the orange, green and yellow
 * pieces, glide one after another toward their target transforms. startTut shows the panel, locks
 * the given button and arms the first step. Update then moves the current piece each frame, with
 * one boolean per step acting as the active stage, and a short coroutine pause separates each step
 * from the next. When the last piece arrives, the tutorial is reported as seen and the button is
 * unlocked; closeTut hides everything.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class DNATut : MonoBehaviour
{
    [SerializeField]
    GameObject tutGUI;
    [SerializeField]
    Transform dnaStrand1, dnaStrand2, dnaStrand3, orangePiece, greenPiece, yellowPiece;
    [SerializeField]
    Transform strand1Pos, strand2Pos, strand3Pos, orangePos, greenPos, yellowPos;
    /// <summary>
    /// Lerp rate per second: each frame a piece covers Time.deltaTime * 4 of its remaining
    /// distance, about 6.7 percent at 60 fps, so it slows as it nears the target.
    /// </summary>
    float moveSpeed = 4;
    float waitTime = 0.2f;
    /// <summary>
    /// A step counts as done once the piece is within this distance; the piece is not snapped, so
    /// it can stop up to 1.5 units short of its target.
    /// </summary>
    float distThreshold = 1.5f;
    bool waiting = false;
    bool strand1 = false, strand2 = false, strand3 = false, orange = false, green = false, yellow = false;

    Button secOkay;
    public void startTut(Button okay)
    {
        secOkay = okay;
        secOkay.interactable = false;
        tutGUI.SetActive(true);
        // The coroutine sets waiting before its first yield, so the next Update returns early and
        // the first strand only begins moving after the pause.
        waitaSec();
        strand1 = true;
    }

    public void closeTut()
    {
        tutGUI.SetActive(false);
        gameObject.SetActive(false);
    }

    void Update()
    {
        if(waiting)
        {
            return;
        }
        if (strand1)
        {
            dnaStrand1.position = Vector3.Lerp(dnaStrand1.position, strand1Pos.position, Time.deltaTime * moveSpeed);
            if (Vector3.Distance(dnaStrand1.position, strand1Pos.position) <= distThreshold)
            {
                Debug.Log("Matched!");
                strand1 = false;
                strand2 = true;
                waitaSec();
            }
        }
        else if(strand2)
        {
            dnaStrand2.position = Vector3.Lerp(dnaStrand2.position, strand2Pos.position, Time.deltaTime * moveSpeed);
            if (Vector3.Distance(dnaStrand2.position, strand2Pos.position) <= distThreshold)
            {
                strand2 = false;
                strand3 = true;
                waitaSec();
            }
        }
        else if (strand3)
        {
            dnaStrand3.position = Vector3.Lerp(dnaStrand3.position, strand3Pos.position, Time.deltaTime * moveSpeed);
            if (Vector3.Distance(dnaStrand3.position, strand3Pos.position) <= distThreshold)
            {
                strand3 = false;
                orange = true;
                waitaSec();
            }
        }
        else if (orange)
        {
            orangePiece.position = Vector3.Lerp(orangePiece.position, orangePos.position, Time.deltaTime * moveSpeed);
            Debug.Log("moving orange....");
            if (Vector3.Distance(orangePiece.position, orangePos.position) <= distThreshold)
            {
                orange = false;
                green = true;
                waitaSec();
            }
        }
        else if (green)
        {
            greenPiece.position = Vector3.Lerp(greenPiece.position, greenPos.position, Time.deltaTime * moveSpeed);
            if (Vector3.Distance(greenPiece.position, greenPos.position) <= distThreshold)
            {
                green = false;
                yellow = true;
                waitaSec();
            }
        }
        else if (yellow)
        {
            yellowPiece.position = Vector3.Lerp(yellowPiece.position, yellowPos.position, Time.deltaTime * moveSpeed);
            if (Vector3.Distance(yellowPiece.position, yellowPos.position) <= distThreshold)
            {
                // Final step: no flag is set after yellow, so every later Update falls through all
                // branches and does nothing.
                Tutorial.instance.sawDNATut();
                yellow = false;
                waitaSec();
                secOkay.interactable = true;
                Debug.Log("END!");
            }
        }

    }

    void waitaSec()
    {
        StartCoroutine("waitabit");
    }

    IEnumerator waitabit()
    {
        waiting = true;
        yield return new WaitForSeconds(waitTime);
        waiting = false;
    }
}
