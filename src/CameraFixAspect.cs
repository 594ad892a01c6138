using UnityEngine;

public class CameraFixAspect : MonoBehaviour
{
	void Start ()
	{
        // Keeps the camera across scene loads, so the viewport is computed once, from the size at
        // first start.
        GameObject.DontDestroyOnLoad(gameObject);

        float targetaspect = 16.0f / 9.0f;
        // determine the game window's current aspect ratio
        float windowaspect = (float)Screen.width / (float)Screen.height;
        // current viewport height should be scaled by this amount
        float scaleheight = windowaspect / targetaspect;
        // obtain camera component so we can modify its viewport
        Camera camera = GetComponent<Camera>();
        // if scaled height is less than current height, add letterbox
        if (scaleheight < 1.0f)
        {  
            Rect rect = camera.rect;
            rect.width = 1.0f;
            rect.height = scaleheight;
            rect.x = 0;
            // Centres the view vertically: on a 4:3 window scaleheight is 0.75, so y is 0.125 with
            // equal bars.
            rect.y = (1.0f - scaleheight) / 2.0f;
            camera.rect = rect;
        }
        else // add pillarbox
        {
            // On a 21:9 window, about 2.33, scaleheight is about 1.31, so width is about 0.76 and
            // x about 0.12.
            float scalewidth = 1.0f / scaleheight;
            Rect rect = camera.rect;

            rect.width = scalewidth;
            rect.height = 1.0f;
            rect.x = (1.0f - scalewidth) / 2.0f;
            rect.y = 0;
            camera.rect = rect;
        }
    }
}
