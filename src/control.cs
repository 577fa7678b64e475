/*
 * Moves the player on a 3x3 grid of target points, numbered 1 to 9, from swipe drags. OnBeginDrag
 * changes the shared static playerposition, and FixedUpdate calls playerpos, which eases the
 * player toward the matching point. Top- and bottom-row positions switch back to the middle row
 * once they are reached. Drags only count while playergo.start is set.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class control : MonoBehaviour, IDragHandler,IBeginDragHandler {

	public static int playerposition = 5;
	public Transform player;
	public float speed;

	Vector3 v1,v2,v3,v4,v5,v6,v7,v8,v9;
	
	// Use this for initialization
	void Start () {
		// Points are grouped by column: 1-3 at x -3.7, 4-6 at 0 and 7-9 at 3.7, each rising
		// through y 0.5, 1.5 and 2.5; z stays at the player's z from Start.
		v1=new Vector3(-3.7f,0.5f,player.position.z);
		v2=new Vector3(-3.7f,1.5f,player.position.z);
		v3=new Vector3(-3.7f,2.5f,player.position.z);
		v4=new Vector3(0f,0.5f,player.position.z);
		v5=new Vector3(0f,1.5f,player.position.z);
		v6=new Vector3(0f,2.5f,player.position.z);
		v7=new Vector3(3.7f,0.5f,player.position.z);
		v8=new Vector3(3.7f,1.5f,player.position.z);
		v9=new Vector3(3.7f,2.5f,player.position.z);


	}
	
	void FixedUpdate () {

		playerpos ();
			
			// With two stationary touches, both are raycast in 2D; a hit under each only writes a
			// log line.
			if (Input.touchCount == 2)
		{
			if(Input.GetTouch(0).phase == TouchPhase.Stationary && Input.GetTouch(1).phase == TouchPhase.Stationary)
			{
				Vector2 pos1 = Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x,Input.GetTouch(0).position.y));
				Vector2 pos2 = Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(1).position.x,Input.GetTouch(1).position.y));
				
				RaycastHit2D touch1 = Physics2D.Raycast (pos1, Vector2.zero);
				RaycastHit2D touch2 = Physics2D.Raycast (pos2, Vector2.zero);
				if(touch1.transform!=null && touch2.transform!=null)
				{
					Debug.Log ("asd");
				}
			}
		}


	}

	public void OnBeginDrag (PointerEventData eventData)
	{

			if (playergo.start) {

			
				// The larger delta axis decides: a horizontal drag changes the column by 3, a
				// vertical one the row by 1. From 5, a rightward swipe gives 8 and an upward one
				// gives 6; the edge checks keep the value within 1 to 9.
				if (Mathf.Abs (eventData.delta.x) > Mathf.Abs (eventData.delta.y)) {
					if (eventData.delta.x > 0 && playerposition != 9 && playerposition != 8 && playerposition != 7) {
							playerposition = playerposition + 3; 
					}
					if (eventData.delta.x < 0 && playerposition != 1 && playerposition != 2 && playerposition != 3){
							playerposition = playerposition - 3;
					} 
				} else {
					if (eventData.delta.y > 0 && playerposition != 3 && playerposition != 6 && playerposition != 9) {
							playerposition ++;
					}
					if (eventData.delta.y < 0 && playerposition != 1 && playerposition != 4 && playerposition != 7) {
							playerposition --;
					} 
				}
			}
		
	}
	
	public void OnDrag (PointerEventData eventData)
	{

	}
	
	void playerpos()
	{
		if (playerposition == 1) {
			// Lerp covers a fraction speed of the remaining distance each step, so the player
			// eases in and never lands exactly.
			player.position = Vector3.Lerp (player.position, v1, speed);
		}
		if(playerposition == 2)
		{
			player.position = Vector3.Lerp(player.position, v2, speed);
		}
		if(playerposition == 3)
		{
			player.position = Vector3.Lerp(player.position, v3, speed); 
		}
		if(playerposition == 4)
		{
			player.position = Vector3.Lerp(player.position, v4, speed); 
		}
		if(playerposition == 5)
		{
			player.position = Vector3.Lerp(player.position, v5, speed); 
		}
		if(playerposition == 6)
		{
			player.position = Vector3.Lerp(player.position, v6, speed); 
		}
		if(playerposition == 7)
		{
			player.position = Vector3.Lerp(player.position, v7, speed); 
		}
		if(playerposition == 8)
		{
			player.position = Vector3.Lerp(player.position, v8, speed); 
		}
		if(playerposition == 9)
		{
			player.position = Vector3.Lerp(player.position, v9, speed); 
		}
		// Rows 1 and 3 are not held: 1, 4 or 7 switch to the middle row once y drops to 0.505, and
		// 3, 6 or 9 once y reaches 2.455, so the player then eases back to y 1.5.
		if (playerposition == 1) {
			if(player.position.y<=0.505f)
			{
				playerposition = 2;
			}
		}
		if (playerposition == 4) {
			if(player.position.y<=0.505f)
			{
				playerposition = 5;
			}
		}
		if (playerposition == 7) {
			if(player.position.y<=0.505f)
			{
				playerposition = 8;
			}
		}
		if (playerposition == 3) {
			if (player.position.y>=2.455f)
			{
				playerposition = 2;
			}
		}
		if (playerposition == 6) {
			if (player.position.y>=2.455f)
			{
				playerposition = 5;
			}
		}
		if (playerposition == 9) {
			if (player.position.y>=2.455f)
			{
				playerposition = 8;
			}
		}
	}

}
