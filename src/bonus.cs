using UnityEngine;

public class bonus : MonoBehaviour {
	float time;
	float fps=1.5f;
	int fr=1;
	int frame=2;
	public int type;
		
	void Animate()
	{
		time=time+Time.deltaTime;
		// At 1.5 fps each sprite frame stays about 0.67 s.
		if(time>1.0f/fps){
			fr+=1;
			time=0;
			GetComponent<SpriteRenderer>().sprite=Resources.Load<Sprite>("img/bonus"+type+fr);
			// Reset to 0 so the next tick loads frame 1, alternating frames 1 and 2.
			if(fr>frame-1){fr=0;}
		}
		
	}
	void Start () {
		// The integer range excludes 4, so type is 1..3.
		type=Random.Range(1,4);
		GetComponent<SpriteRenderer>().sprite=Resources.Load<Sprite>("img/bonus"+type+fr);
	}
	
	// Update is called once per frame
	void Update () {
		if(!MApplication.instance.pause){    //если пауза, то остановим односторонюю анимацию
			Animate();
		}
	}
}
