/*
 * Moves a piece flicked up in versus mode: it rises, warps once to the mirrored spot turned upside
 * down, and falls. Touching an active piece reverses it once.
 */
using UnityEngine;

[System.Serializable]
public class BlockUpperScript : MonoBehaviour
{

//	自分のプレイヤー数
	public int player = 1;
	
	public bool warpOnece = true;
	public bool reflectionOnece = true;
	
	public AudioClip cBlockSound;

//	制御するプレイヤーの情報
	public BlockControler BlockControlerSC;

	/// <summary>
	/// The side comes from world x: right of -10 is player 1.
	/// </summary>
	public void Start ()
	{
//		１P実装を2P判定を暫定で行ってる
		if (transform.position.x > -10)
			player = 1;
		else
			player = 2;
		
	
		rigidbody.velocity = new Vector3(0,30,0);
	}

	public void Update ()
	{
		// Both branches give x = -41 - x, e.g. 5 becomes -46.
		float xPoint = -1 - transform.position.x -40;
		if (transform.position.y > 20 && warpOnece)
		{
			warpOnece = false;
			
			if (player == 2)
				xPoint = -81 - transform.position.x +40;
				
			transform.Rotate(0 , 0 ,180);
			Vector3 pos = transform.position;
			pos.x = xPoint;
			transform.position = pos;
			
			rigidbody.velocity = new Vector3(0,-30,0);
		}
	}




	public void OnTriggerEnter(Collider other)
	{
//		操作中のブロックに当たって非操作状態になったら力の向きを逆転させる
		if (BlockControlerSC != null)
		{
			// Acts once, only after the controller is disabled, on layer-14 pieces: after a warp
			// the piece flies back up, rearms and switches player; otherwise it is sent down.
			if (!BlockControlerSC.enabled && other.gameObject.layer == 14 && reflectionOnece)
			{
				if (!warpOnece)
				{
					rigidbody.velocity = new Vector3(0,30,0);
					warpOnece = true;
					if (player == 1)
						player = 2;
					else
						player = 1;
				}
				else
					rigidbody.velocity = new Vector3(0,-30,0);
					
				reflectionOnece = false;
				
				audio.clip = cBlockSound;
				audio.volume = (BlockControlerSC.SoundOn * 0.2f);
				audio.Play();
			}
		}
	}
}
