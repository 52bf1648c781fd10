/*
 * Blinks its renderer as a timed effect: setting animate starts two seconds of blinking, after
 * which the renderer is hidden and animate clears. Player sets animate and reads it as a shield,
 * ignoring deadly contacts while it is true.
 */
using UnityEngine;

public class shpere : MonoBehaviour {

    float time;
    float fps = 12;
    int fr = 1;
    int frame = 2;
    public bool animate;
    float TimeShpere = 2;

    void Animate()
    {
            time += Time.deltaTime;
            if (time > 1 / fps)
            {
                fr++;
                time = 0;
                // fr alternates 2, 1, so the renderer toggles every 1/fps seconds, about 0.083 s
                // at 12.
                if (fr == 1)
                {
                    GetComponent<Renderer>().enabled = true;
                }
                else
                {
                    GetComponent<Renderer>().enabled = false;
                }
                if (fr > frame - 1)
                {
                    fr = 0;
                }                               
            }
    }

    void Start () {
	
	}
	
	void Update () {
        if (!MApplication.instance.pause)
        {
            if (animate)
            {
                // The countdown pauses with the game, since it runs only when not paused.
                TimeShpere -= Time.deltaTime;

                if (TimeShpere > 0)
                {
                    Animate();
                }
                else
                {
                    animate = false;
                    // Resetting to 2 lets the next animate request blink for the full two seconds.
                    TimeShpere = 2;
                    GetComponent<Renderer>().enabled = false;
                }
            }
        }
	}
}
