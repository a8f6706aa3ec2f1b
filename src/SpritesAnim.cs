using UnityEngine;

[RequireComponent(typeof(SpriteRenderer))]
public class SpritesAnim : MonoBehaviour 
{
    public bool randomFPS = false;

    [Range(1,60)] 
    public int animFPS = 10; //frames per second
    public Vector2 animFPSRange= new Vector2(10,20);
    public Sprite[] sprites; //list of sprites in animation
    bool playing = false;
    
    public bool loop = true;
    public bool pingPong = false;
    public bool startPaused = false;
    public bool destroyOnEnd = false;
    public bool playReversed = false;
    
    int currentSpriteId = 0;
    float timer = 0; //used to check when animation frame should change
    bool animFinished;
    bool pingPonging = false;

    SpriteRenderer spriteRenderer;

    void Awake()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
        pingPonging = false;
        playing = !startPaused;

        if(randomFPS)
            animFPS = Random.Range((int)animFPSRange.x,(int)animFPSRange.y);
    }

    void OnEnable()
    {
        Reset();
    }

    void Update()
    {
        UpdateSprite();
    }

    public void Reset()
    {
        animFinished = false;
        if (playReversed)
            currentSpriteId = sprites.Length - 1;
        else
            currentSpriteId = 0;
    }

    public void Play()
    {
        playing = true;
    }

	void UpdateSprite()
	{
		if (animFinished || !playing)
			return;

		timer += Time.deltaTime;

		if (timer >= 1 / (float)animFPS)
		{
			timer = 0;
			spriteRenderer.sprite = sprites[currentSpriteId];

			if (playReversed)
			{
				currentSpriteId--;
				
				//done with animation if done playing though all sprites
				if (currentSpriteId < 0)
				{
					if (loop)
                    {
						currentSpriteId = (sprites.Length-1); //if loop is checked and end of sprites is reached, play from start
                    }
					else
					{
                        if (pingPong && !pingPonging)
                        {
                            currentSpriteId = 1;
                            pingPonging = true;
                            playReversed = !playReversed;
                        }
                        else
                        {
						    animFinished = true; //if loop is not checked and end of sprites is reached, end the animation
                            if (destroyOnEnd)
                                Destroy(gameObject);
                        }
					}
				}	
			}
			else
			{
				currentSpriteId++;
				
				//done with animation if done playing though all sprites
				if (currentSpriteId >= sprites.Length)
				{
					if (loop)
                    {
						currentSpriteId = 0; //if loop is checked and end of sprites is reached, play from start
                    }
					else
					{
						if(pingPong && !pingPonging)
						{
							currentSpriteId = sprites.Length-2;
							pingPonging = true;
							playReversed = !playReversed;
						}
						else
						{
							animFinished = true; //if loop is not checked and end of sprites is reached, end the animation
				            if (destroyOnEnd)
				                Destroy(gameObject);
						}
					}
				}	
			}
		}
    }
}
