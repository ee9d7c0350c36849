/*
 * Plays the seat-shuffle needle animation. It computes a frame list of dial positions that speeds
 * up from a start seat, runs at constant speed and slows into the final seat. It then steps
 * through those frames in Update, using mirrored needle sprites and a spinning fan overlay. The
 * call order matters: Start builds the seat table and sprite scales, setShuffleSeatData builds the
 * frames, and startShufflingAnimation fades the needle in. After a delay the animation runs, then
 * the completion callback fires and the needle fades out and is hidden.
 */
using CommonLibrary;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class SeatShuffleIndicator : MonoBehaviour
{
		public delegate void ShuffleCompleteCallback();

		public Image needleImg;

		public Image fanImage;

		private string CLASSNAME;

		/// <summary>
		/// Points at the most recently awakened component, cleared on destroy.
		/// </summary>
		private static SeatShuffleIndicator instance;

		private SeatShuffleIndicator.ShuffleCompleteCallback shuffleCallback;

		/// <summary>
		/// Set only after the fade-in and delay, so Update does not advance frames during the fade.
		/// </summary>
		private bool isAnimStarted;

		/// <summary>
		/// Counts only while the animation runs, starting from the reset in
		/// startShufflingAnimation.
		/// </summary>
		private float timeElapsed;

		private float timePerFrame = 0.05f;

		/// <summary>
		/// Index of the next frame in animFrames to show.
		/// </summary>
		private int startFrame;

		/// <summary>
		/// Dial positions in the range 0 to 94, one per frame.
		/// </summary>
		private int[] animFrames;

		private Sprite[] needleSprites;

		private Sprite[] fanSprites;

		/// <summary>
		/// Maps each dial position to the x/y scale that mirrors the needle sprite into the right
		/// quadrant.
		/// </summary>
		private System.Collections.Generic.Dictionary<int, Vector2> rotationSprites;

		/// <summary>
		/// Maps the seat indexes 0 to 5 to their positions on the dial.
		/// </summary>
		private System.Collections.Generic.Dictionary<int, int> playerPositionValues;

		private Color color;

		private Color colorTransparent;

		public static SeatShuffleIndicator Instance
		{
			get
			{
				return SeatShuffleIndicator.instance;
			}
		}

		public void Awake()
		{
			this.CLASSNAME = base.GetType().Name;
			SeatShuffleIndicator.instance = this;
		}

		public void OnDestroy()
		{
			SeatShuffleIndicator.instance = null;
		}

		/// <summary>
		/// Builds the seat table and scale table before any shuffle can use them, so
		/// setShuffleSeatData must not run before Start.
		/// </summary>
		private void Start()
		{
			this.color = default(Color);
			this.color.r = 1f;
			this.color.g = 1f;
			this.color.b = 1f;
			this.color.a = 1f;
			this.colorTransparent = default(Color);
			this.colorTransparent.r = 1f;
			this.colorTransparent.g = 1f;
			this.colorTransparent.b = 1f;
			this.colorTransparent.a = 0f;
			this.needleImg.gameObject.SetActive(false);
			this.fanImage.gameObject.SetActive(false);
			this.createSeatValues();
			this.createAnimatedActor();
		}

		private void Update()
		{
			if (this.isAnimStarted)
			{
				this.timeElapsed += Time.deltaTime;
				// Frame n is shown once elapsed time passes n times 0.05 s, about 20 frames a
				// second. At most one frame advances per Update, so slow frames stretch the
				// animation.
				if (this.timeElapsed > this.timePerFrame * (float)this.startFrame)
				{
					this.loadSprite(this.startFrame);
					// The fan overlay shows only after the first 11 frames and before the last 10,
					// cycling its four sprites.
					if (this.startFrame > 10 && this.startFrame < this.animFrames.Length - 10)
					{
						this.fanImage.gameObject.SetActive(true);
						this.fanImage.sprite = this.fanSprites[this.startFrame % 4];
					}
					else
					{
						this.fanImage.gameObject.SetActive(false);
					}
					this.startFrame++;
					// The end callback fires right after the last frame is shown.
					if (this.startFrame == this.animFrames.Length)
					{
						this.shufflingAnimationEnded();
					}
				}
			}
		}

		/// <summary>
		/// Walks the 25 needle sprites forward over positions 0 to 24 and 50 to 74, and backward
		/// over 25 to 49 and 75 onwards. For example, position 30 uses sprite 19.
		/// </summary>
		private Sprite getNeedleSprite(int i)
		{
            Sprite result;
			if (i < 25 || (i >= 50 && i < 75))
			{
				result = this.needleSprites[i % 25];
			}
			else
			{
				result = this.needleSprites[24 - i % 25];
			}
			return result;
		}

		/// <summary>
		/// Fills scales for keys 0 to 95, 24 per quadrant. Quadrant 0 is unmirrored, quadrant 1
		/// flips x, quadrant 2 flips x and y, and quadrant 3 flips y.
		/// </summary>
		private void createAnimatedActor()
		{
			this.rotationSprites = new System.Collections.Generic.Dictionary<int, Vector2>();
			this.needleSprites = RummySprites.Instance.tossNeedle;
			this.fanSprites = RummySprites.Instance.tossFan;
			int needleFrameCount = 25;
			int key = 0;
			for (int i = 0; i < 4; i++)
			{
				bool mirrorX = i != 0 && i != 3;
				bool mirrorY = i > 1;
				for (int j = 1; j < needleFrameCount; j++)
				{
					float scaleX = 1f;
					float scaleY = 1f;
					if (mirrorX)
					{
						scaleX = -scaleX;
					}
					if (mirrorY)
					{
						scaleY = -scaleY;
					}
					this.rotationSprites.Add(key, new Vector2(scaleX, scaleY));
					key++;
				}
			}
		}

		private void createSeatValues()
		{
			this.playerPositionValues = new System.Collections.Generic.Dictionary<int, int>();
			this.playerPositionValues.Add(0, 25);
			this.playerPositionValues.Add(1, 10);
			this.playerPositionValues.Add(2, 87);
			this.playerPositionValues.Add(3, 62);
			this.playerPositionValues.Add(4, 40);
			this.playerPositionValues.Add(5, 71);
		}

		public void setShuffleSeatData(int initialPosition, int finalPosition)
		{
			this.setRotatingFrames(initialPosition, finalPosition);
		}

		/// <summary>
		/// Each ramp is 13 frames. The speed-up starts at the start seat's position with a step of
		/// 1, and the step grows by 1.25 each frame, for example 25, 26, 27, 28 from seat 0 after
		/// truncation. The slow-down is filled backwards from the end seat with the same growing
		/// steps, so it mirrors the speed-up.
		/// </summary>
		private void setRotatingFrames(int initialPosition, int finalPosition)
		{
			int rampFrameCount = 13;
			int position = this.playerPositionValues[initialPosition];
			int endPosition = this.playerPositionValues[finalPosition];
			int dialSize = 95;
			int[] speedUpFrames = new int[rampFrameCount];
			int[] slowDownFrames = new int[rampFrameCount];
			float step = 1f;
			float stepGrowth = 1.25f;
			for (int i = 0; i < rampFrameCount; i++)
			{
				speedUpFrames[i] = position;
				slowDownFrames[rampFrameCount - 1 - i] = endPosition;
				position = (int)(((float)position + step) % (float)dialSize);
				// Adding dialSize before the modulo keeps the stepped-back position from going
				// negative.
				endPosition = (int)(((float)dialSize + (float)endPosition - step) % (float)dialSize);
				step *= stepGrowth;
			}
			// Middle section runs at the final ramp step, at least 5 frames.
			System.Collections.Generic.List<int> steadyFrames = new System.Collections.Generic.List<int>();
			int minSteadyFrames = 5;
			for (int j = 0; j < minSteadyFrames; j++)
			{
				steadyFrames.Add(position);
				position = (int)(((float)position + step) % (float)dialSize);
			}
			// If the slow-down starts below the last steady position, the needle first runs to the
			// end of the dial and wraps, so it keeps moving forward.
			if (slowDownFrames[0] < steadyFrames[minSteadyFrames - 1])
			{
				while (position < dialSize)
				{
					steadyFrames.Add(position);
					position = (int)((float)position + step);
				}
				position %= dialSize;
			}
			// Keeps adding steady frames until one more step would reach the start of the
			// slow-down.
			while (position + step < (float)slowDownFrames[0])
			{
				steadyFrames.Add(position);
				position = (int)(((float)position + step) % (float)dialSize);
			}
			// Inserts a bridging frame halfway between the last steady position and the slow-down
			// start, wrapped back into range if it comes out negative.
			int previousPosition = (int)((float)position - step);
			position = (int)((float)previousPosition + (float)(slowDownFrames[0] - previousPosition) / 2f);
			if (position < 0)
			{
				position += dialSize;
			}
			steadyFrames.Add(position);
			// Final order: speed-up frames, steady frames, then slow-down frames.
			this.animFrames = new int[speedUpFrames.Length + steadyFrames.Count + slowDownFrames.Length];
			for (int k = 0; k < rampFrameCount; k++)
			{
				this.animFrames[k] = speedUpFrames[k];
				this.animFrames[this.animFrames.Length - slowDownFrames.Length + k] = slowDownFrames[k];
			}
			for (int l = 0; l < steadyFrames.Count; l++)
			{
				this.animFrames[speedUpFrames.Length + l] = steadyFrames[l];
			}
		}

		/// <summary>
		/// Requires setShuffleSeatData to have run, because frame 0 is shown immediately. The
		/// needle fades in over 0.5 s; startRotateAnimation then waits another 0.5 s before frames
		/// advance.
		/// </summary>
		public void startShufflingAnimation(SeatShuffleIndicator.ShuffleCompleteCallback callback)
		{
			this.shuffleCallback = callback;
			this.timeElapsed = 0f;
			this.needleImg.color = this.colorTransparent;
			this.needleImg.gameObject.SetActive(true);
			this.loadSprite(0);
			DOTween.To(() => this.needleImg.color, delegate(Color x)
			{
				this.needleImg.color = x;
			}, this.color, 0.5f).OnComplete(new TweenCallback(this.startRotateAnimation));
		}

		/// <summary>
		/// Applies both the sprite and the mirroring scale for the frame's dial position.
		/// </summary>
		private void loadSprite(int spriteNumber)
		{
			Vector2 vector = this.rotationSprites[this.animFrames[spriteNumber]];
			this.needleImg.sprite = this.getNeedleSprite(this.animFrames[spriteNumber]);
			this.needleImg.rectTransform.localScale = new Vector3(vector.x, vector.y, 1f);
		}

		/// <summary>
		/// Resets to frame 0 and plays the shuffle sound when the frame stepping begins.
		/// </summary>
		private void startRotateAnimation()
		{
			GamePlayUtils.Instance.executeAfterTime(0.5f, delegate
			{
				this.startFrame = 0;
				this.isAnimStarted = true;
				AudioPlayer.instance.playSound(AudioPlayer.instance.SEAT_SHUFFLE, 0);
			});
		}

		/// <summary>
		/// The callback runs before the fade-out, which starts after 0.5 s and lasts 0.3 s, then
		/// hides the needle.
		/// </summary>
		private void shufflingAnimationEnded()
		{
			if (this.shuffleCallback != null)
			{
				this.shuffleCallback();
			}
			this.isAnimStarted = false;
			DOTween.To(() => this.needleImg.color, delegate(Color x)
			{
				this.needleImg.color = x;
			}, this.colorTransparent, 0.3f).SetDelay(0.5f).OnComplete(new TweenCallback(this.stopAnimations));
		}

		/// <summary>
		/// Hides only the needle; the fan is already hidden by Update's last frames.
		/// </summary>
		public void stopAnimations()
		{
			this.needleImg.gameObject.SetActive(false);
		}
}
