using UnityEngine;
public class Explosion : MonoBehaviour {
	float time;
	float fps=15f;
	int fr=1; //старт спрайта 001
	public int frame=5;
	public map Map;//карта для работы с массивом
	public int PosX;//координаты этого спрайта в массиве карты
	public int PosY;
	
	void Start () {		//ничего не делаем,задачу выполнит anim
	
	}
	void Animate(){ //анимация и перемещение спарйта
		time=time+Time.deltaTime; //счетчик времени
		if(time>1.0f/fps){ //если время пришло
			fr+=1; //перещелкнем спрайт
			time=0; //обнулили время
			GetComponent<SpriteRenderer>().sprite=Resources.Load<Sprite>("img/"+fr); //и сменим спрайт. имя файла: 001,002,...
			// At 15 fps a frame lasts about 0.067 s; with frame=5 the object goes once fr reaches
			// 6.
			if(fr>frame){  //но если перещелкнули на большой кадр, то удалим (анимация завершена) 
				Destroy(gameObject);//gameObject-в контексте скрипта, ссылка на текущий объект
			}
		}
		// Cell to world: with TileWidth 1 and PosX 3, x = -6 + 3 = -3.
		transform.position = new Vector3(-6f + Map.TileWidth * PosX, -3f + Map.TileHeight * PosY, 0f); //шарик перемещается в кадхдом сообразно координатам
	}
	
	void Update () { //запускаем анимацию и перемещение
		if(!MApplication.instance.pause){    //если пауза, то остановим односторонюю анимацию
			Animate();
		}
	}
	
	void SetBonus(){  //рандом выставления бонуса
		int maxbricks;
		GameObject Bonus;
		maxbricks=Random.Range(1,GameObject.Find("bricks").transform.childCount);  //случайное число в пределах количества оставшихся кирпичей        
		int rand;  //число для проверки шанса
		// The integer range excludes 10, so rand is 1..9 and a bonus drops one time in nine.
		rand=Random.Range(1,10); //выбрать от 1 до 9
		Vector3 exit;  //следим не совпало ли с координатами ключа и двери
		if(rand==1){  //если рандом выпал, то ставим бонус
			// Objects "door(Clone)" and "bonuss" must exist here; the key is gone once taken.
			GameObject keyObj=GameObject.Find("key(Clone)");
			exit=GameObject.Find("door(Clone)").transform.position;
			Bonus=Instantiate(Resources.Load("game/bonus")) as GameObject;//бонус спрайт
			Bonus.transform.position= new Vector3(-6f+Map.TileWidth*PosX,-3f+Map.TileHeight*PosY,0f); //координаты бонуса
			Bonus.transform.parent=GameObject.Find("bonuss").transform;
			// A bonus is never left on the key or door cell.
			if(keyObj && keyObj.transform.position==Bonus.transform.position){ //если совпало с координатами ключа сразу удаляем
				Destroy(Bonus); 
			}
			if(exit==Bonus.transform.position){ //если совпало с координатами входа сразу удаляем
				Destroy(Bonus);
			}
		}
	}
	
	void OnCollisionStay2D(Collision2D coll) { //обработчик для Collider2D.isTrigger=false
		if (coll.gameObject.tag == "brick"){ //взрыв коснулся кирпича
			if(coll.gameObject.GetComponent<brick>().PosX==PosX){
				if(coll.gameObject.GetComponent<brick>().PosY==PosY){ //если кирпич на той же ячейке, освободим ее (0)
					// Only a brick on the blast's own cell is cleared; its map cell is freed
					// before the brick goes.
					Map.Map[PosX,PosY]=0; 										
					SetBonus(); //процесс выпадения бонуса
					Destroy(coll.gameObject); //и кирпич удалим 
					collider2D.enabled=true;  //и коллайдер включим
				}
			}
		}			
		if (coll.gameObject.tag == "wall"){//если коснулись стены на той же ячейке
			if(coll.gameObject.GetComponent<wall>().PosX==PosX){
				if(coll.gameObject.GetComponent<wall>().PosY==PosY){
					// A wall on the same cell removes the blast itself.
					Destroy(gameObject); //удалим спрайт 
				}
			}
		}
		if(coll.gameObject.tag == "monster"){ //попадание во врага
			transform.position = new Vector3(-6f + Map.TileWidth * PosX, -3f + Map.TileHeight * PosY, 0f);
			Map.Map[PosX,PosY]=0;
			Destroy(coll.gameObject);
		}
	}
}
