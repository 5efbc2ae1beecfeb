/*
 * Plays the sprites on an Image from index 1 to the last and back again, one sprite every speed
 * seconds; index 0 is never shown.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MainMenuCharacterAnim : MonoBehaviour 
{

	
	public Image character;
	public Sprite [] sprites;
	public float speed = .1f;
	
	bool isReverse = true;
	void Start () 
	{
		StartCoroutine (CharacterAnimation ());
	}
	
	IEnumerator CharacterAnimation ()
	{
		while(true)
		{
			for (int i=1; i<sprites.Length; i++) 
			{
				character.sprite = sprites[i];
				yield return new WaitForSeconds (speed);
			}
			// With 4 sprites the order is 1, 2, 3, 3, 2, 1, 1, 2, and so on, so the end sprites
			// each show twice in a row.
			for (int i=(sprites.Length-1); i>=1; i--) 
			{
				character.sprite = sprites[i];
				yield return new WaitForSeconds (speed);
			}
		}
		
	}
}
