/*
 * Sets up a level-select button from saved flags. The level number is the first digit run in the
 * object's name. Each Start marks level 1 unlocked. An unlocked button hides its lock and shows
 * the cleared star once the next level is unlocked. A locked button shows the lock and hides its
 * own image.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Text.RegularExpressions;
public class levelPreferences : MonoBehaviour {
	
	public Image star;
	
	// Use this for initialization
	void Start () {
		
		levelNumber =int.Parse(Regex.Match(transform.name, @"\d+").Value);
		
		
			PlayerPrefs.SetString("level1Unlocked","true");
		
			if(PlayerPrefs.GetString(transform.name+"Unlocked").Equals("true")){
				
				
				lockImage.SetActive(false);
				
				
				if(PlayerPrefs.GetString("level"+ (levelNumber+1 )+"Unlocked").Equals("true"))
				star.sprite = cleared;
				else
				star.sprite = Uncleared;
				
			}else
			{
				lockImage.SetActive(true);
				
				GetComponent<Image>().enabled = false;
				
				
			}
		
		
	}
	public GameObject lockImage;
	public Sprite cleared;
	public  Sprite Uncleared;
	private int levelNumber;
	
}
