/*
 * Counts elapsed frame time and plays the assigned sequencer once, after delay seconds; Start only
 * logs an error when no sequencer is assigned.
 */
using UnityEngine;


namespace JaltaVan
{
	public class AutoPlaySequence : MonoBehaviour
	{
		public float delay = 1.0f;
		public USSequencer sequence;
		
		private float currentTime = 0.0f;
		private bool hasPlayed = false;
		
		void Start()
		{
			if(sequence == null)
			{
				Debug.LogError("You have added an AutoPlaySequence, however you haven't assigned it a sequence", this.gameObject);
				return;
			}
			
		}
		
		void Update()
		{
			if(hasPlayed == true)
				return;
			
			currentTime += Time.deltaTime;
			if(currentTime >= delay)
			{
				if(sequence != null)
				{
					sequence.Play();
					// Latched only after Play is called, so while the sequence is missing Update
					// keeps counting and checking.
					hasPlayed = true;
				}
			}
		}
	}
}
