/*
 * Plain data holder that pairs a sprite with a link string, both set in the constructor.
 */
using UnityEngine;

public class exitImageDetails  {

	public Sprite myImg;
	public string myLink;

	public exitImageDetails(Sprite img, string link){

		myImg = img;
		myLink = link;
	}
}
