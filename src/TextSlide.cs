using UnityEngine;

/// <summary>
/// One slide for SlideManager: its text, where the text goes and its size, and an optional
/// background with its music, or a clip played as a sound effect.
/// </summary>
public class TextSlide {

	public Sprite background;
	public AudioClip clip;
	public string text;
	public Transform textPosition;
	public int width;
	public int height;

	public TextSlide(Sprite background, AudioClip clip, string text, Transform textPosition, int width, int height){
		this.background = background;
		this.clip = clip;
		this.text = text;
		this.textPosition = textPosition;
		this.width = width;
		this.height = height;
	}

	public TextSlide(AudioClip clip, string text, Transform textPosition, int width, int height)
		: this(null, clip, text, textPosition, width, height){
	}

	public TextSlide(string text, Transform textPosition, int width, int height)
		: this(null, null, text, textPosition, width, height){
	}
}
