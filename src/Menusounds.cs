/*
 * Plays menu and gameplay clips through this object's single AudioSource, which other scripts
 * reach through the static mee field set in Start. Each play call swaps the clip, so a new sound
 * cuts off whatever was playing, and each call does nothing when its clip is unassigned.
 */
using UnityEngine;

public class Menusounds : MonoBehaviour {

	public AudioClip titlesound;
	public AudioClip btnsnds;
	public AudioClip playbg;
	public AudioClip goodsfallingsnd;
	public AudioClip crashsnd;
	public AudioClip levelfailsnd;

	
	public static Menusounds mee;
	// Use this for initialization
	void Start () {

		mee=this;
	}

	public void titlesndplay()
	{
		if(titlesound)
		{
			audio.clip = titlesound;
			audio.Play();
			audio.loop = false;
		}
	}

	public void btnsndplay()
	{
		if(btnsnds)
		{
			audio.clip = btnsnds;
			audio.Play();
			audio.loop = false;
		}
	}

	public void playbgPlay()
	{
		if(playbg)
		{
			Debug.Log("playbg");
			audio.clip = playbg;
			audio.Play();
			audio.loop = true;
		}
	}

	public void lvlfailsndPlay()
	{
		if(levelfailsnd)
		{
			audio.clip = levelfailsnd;
			audio.Play(10000);
			audio.loop = false;
		}
	}

	public void playbgStop()
	{
		// Stop ends whatever the shared source is playing, not only the background clip.
		if(playbg)
		{
			audio.clip = playbg;
			audio.Stop();
		}
	}

	public void lvlfailsndStop()
	{
		if(levelfailsnd)
		{
			audio.clip = levelfailsnd;
			audio.Stop();
		}
	}

	public void goodsfallsndPlay()
	{
		if(goodsfallingsnd)
		{
			audio.clip = goodsfallingsnd;
			audio.Play();
			audio.loop = false;
		}
	}

	public void crashsndPlay()
	{
		if(crashsnd)
		{
			audio.clip = crashsnd;
			audio.Play();
			audio.loop = false;
		}
	}
}
