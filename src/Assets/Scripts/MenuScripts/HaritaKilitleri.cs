/*
 * Sets up the map-selection screen on start. Both cash labels show the saved balance from
 * PreviewLabs.PlayerPrefs. For each of maps two to six whose key is in that store, the lock object
 * and price label are hidden by turning off their renderers, while maps with no key keep both
 * visible.
 */
using UnityEngine;

[System.Serializable]
public class HaritaKilitleri : MonoBehaviour {
	
	public GameObject harita2lock;
	public GameObject harita3lock;
	public GameObject harita4lock;
	public GameObject harita5lock;
	public GameObject harita6lock;
	public TextMesh cash;
	public TextMesh cash1;
	public TextMesh bolum2fiyat;
	public TextMesh bolum3fiyat;
	public TextMesh bolum4fiyat;
	public TextMesh bolum5fiyat;
	public TextMesh bolum6fiyat;
	public void Start () {
		cash.text = PreviewLabs.PlayerPrefs.GetInt("birikenPara").ToString();
		cash1.text = PreviewLabs.PlayerPrefs.GetInt("birikenPara").ToString();
		// These two writes run before the checks below, so maps two and three always count as
		// unlocked, and their locks and prices are hidden on every start.
		PreviewLabs.PlayerPrefs.SetInt ("harita2", 1);
		PreviewLabs.PlayerPrefs.SetInt ("harita3", 1);
		if (PreviewLabs.PlayerPrefs.HasKey ("harita2") == true) {
						harita2lock.renderer.enabled = false;
			
						bolum2fiyat.renderer.enabled = false;
				}
		if(PreviewLabs.PlayerPrefs.HasKey("harita3") == true){
			harita3lock.renderer.enabled = false;
			bolum3fiyat.renderer.enabled = false;
				}
		if(PreviewLabs.PlayerPrefs.HasKey("harita4") == true){
			harita4lock.renderer.enabled = false;
			 bolum4fiyat.renderer.enabled = false;
			}
		if(PreviewLabs.PlayerPrefs.HasKey("harita5") == true){
			harita5lock.renderer.enabled = false;
			bolum5fiyat.renderer.enabled = false;
			}
		if(PreviewLabs.PlayerPrefs.HasKey("harita6") == true){
			harita6lock.renderer.enabled = false;
			bolum6fiyat.renderer.enabled = false;
			}
	}
	
	public void Main (){

	}
}
