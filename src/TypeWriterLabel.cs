/*
 * Text label that, when the effect is enabled, types its text out one character at a time after a
 * delay; otherwise it sets the text directly through the base label.
 */
using UnityEngine;
using System.Collections;

[AddComponentMenu("Tyrant/UI/Type Writer Label")]
public class TypeWriterLabel : TextLabel
{
	protected bool _IsTyping = false;
	protected bool _CancelTyping = false;
	public bool TypeWriterEffectEnabled = true;
	public float TypeWriterDelay = 2.00f;
	public float TypeWriterSpeed = 0.01f;
	
	#region Awake / Start / Update
	protected override void Awake()
	{
		base.Awake();
	}
	
	// Use this for initialization
	protected override void Start ()
	{
		base.Start();
	}
	
	// Update is called once per frame
	protected override void Update ()
	{
		base.Update();
	}
	#endregion
	
	#region Text Management
	/// <summary>
	/// Updates the text for this textLabel.
	/// Uses a TypeWriter effect to animate the text
	/// </summary>
	/// <param name="text">Text.</param>
	public override void SetText( string text )
	{
		if(TypeWriterEffectEnabled)
		{
			// The typed text goes through FormatToWidth first, while the disabled path passes the
			// raw text to the base label.
			StartCoroutine( DoTypeWriter(FormatToWidth(text)) );
		}
		else
			base.SetText(text);
	}
	
	protected IEnumerator DoTypeWriter( string newText )
	{
		// if already typing, cancel this
		if( _IsTyping )
		{
			// A new call flags the running one to stop, then waits a frame at a time until that
			// one clears _IsTyping.
			_CancelTyping = true;
			while( _IsTyping ) {yield return 0;}
		}
		
		_IsTyping = true;
		_CancelTyping = false;
		
		_textSlot.text = string.Empty;
		
		yield return new WaitForSeconds(TypeWriterDelay);
		
		// The loop runs to Length inclusive so the last step shows the full text, e.g. "Hi" shows
		// "", "H", then "Hi".
		for( int i=0; i<=newText.Length; i++ )
		{
			_textSlot.text = newText.Substring(0,i);
			
			if( _CancelTyping )
				break;
			
			yield return new WaitForSeconds(TypeWriterSpeed);
		}
		
		_IsTyping = false;
	}
	
	#endregion
	
}
