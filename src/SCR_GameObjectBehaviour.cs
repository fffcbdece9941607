using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SCR_GameObjectBehaviour : MonoBehaviour {

	public enum SellariaType{
		None = 0,
		SlideFromRight = 1,
		SlideFromLeft = 2,
		SlideFromUp = 3,
		SlideFromDown = 4,
		PunchScale = 5,
		ScaleXThenY = 6,
		ShrinkOut = 7,
		LoopScale = 8,
		LoopAlpha = 9,
		GrowAndShrink = 10,
		SlideOut = 11,

	}
	public SellariaType m_OnStartSellaria;
	public SellariaType m_OnEnableSellaria;
	public SellariaType m_OnClickSellaria;
	 
	public Vector3 growSize;
	public float growTime;
	public Vector3 shrinkSize;
	public float shrinkTime;
	
	private bool m_initialValuesReady = false;
	private Vector3 m_initialObjectPosition;
	private Vector3 m_initialObjectScale;
	
	public float m_OnStartSellariaTime = 1f;
	public float m_OnEnableSellariaTime = 1f;
	public float m_OnClickSellariaTime = 1f;

	private float m_outScreenPosition = 3;
	public bool m_isHackForPPB = false;

	void Awake(){
		
	}

	// Use this for initialization
	void Start () 
	{
		if(m_OnStartSellaria != SellariaType.None){
			StopAndDoSellaria(m_OnStartSellaria,m_OnStartSellariaTime);
		}
	}

	void Update () {
	
	}

	void OnEnable( )
	{
		if(!m_initialValuesReady){
			m_initialObjectPosition = transform.position;
			m_initialObjectScale = transform.localScale;
			
			SellariaType sellariaOnEnable;
			
			if(m_OnStartSellaria != SellariaType.None){
				sellariaOnEnable = m_OnStartSellaria;	
			}else if(m_OnEnableSellaria != SellariaType.None){
				sellariaOnEnable = m_OnEnableSellaria;
			}else{
				sellariaOnEnable = m_OnClickSellaria;
			}
			
			switch(sellariaOnEnable){
			case SellariaType.SlideFromLeft:
				Vector3 newPosition = m_initialObjectPosition;
				newPosition.x -= m_outScreenPosition;
				transform.position = newPosition;
				break;
			case SellariaType.SlideFromRight:
				newPosition = m_initialObjectPosition;
				newPosition.x += m_outScreenPosition;
				transform.position = newPosition;
				break;
			case SellariaType.SlideFromUp:
				newPosition = m_initialObjectPosition;
				newPosition.y += m_outScreenPosition;
				transform.position = newPosition;
				break;
			case SellariaType.SlideFromDown:
				newPosition = m_initialObjectPosition;
				newPosition.y -= m_outScreenPosition;
				transform.position = newPosition;
				break;	
			default:
			break;
			
			}
			m_initialValuesReady = true;
		}
		
		if(m_OnEnableSellaria != SellariaType.None){
			StopAndDoSellaria(m_OnEnableSellaria,m_OnEnableSellariaTime);
		}
	}

	void OnClick()
	{
		if(iTween.Count(gameObject) > 0)
		{
			#if UNITY_EDITOR
			Debug.Log("No feedback for object");
			#endif
			return;
		}
		
		if(m_isHackForPPB)
		{
			if(Application.internetReachability == NetworkReachability.NotReachable) return;
		}
		
		if(m_OnClickSellaria != SellariaType.None){
			StopAndDoSellaria(m_OnClickSellaria,m_OnClickSellariaTime);
		}
	}


	void OnDisable( ){
	}
	//********************************************************************************************************
	//	Runs behavior on demand
	//********************************************************************************************************
	public void RunSellariaOnDemand(SellariaType type, float time)
	{
		if(type != SellariaType.None){
			StopAndDoSellaria(type, time);
		}
	}

	void StopAndDoSellaria(SellariaType type, float time){
		iTween.Stop(transform.gameObject);
		StartCoroutine(DoSellaria(type, time));
	}

	IEnumerator DoSellaria(SellariaType type, float time){
		yield return new WaitForSeconds(0.0f);
		
		switch(type){

		case SellariaType.SlideFromLeft:
		iTween.MoveTo(transform.gameObject, m_initialObjectPosition, time);
		break;
		
		case SellariaType.SlideFromRight:
		iTween.MoveTo(transform.gameObject, m_initialObjectPosition, time);
		break;
		
		case SellariaType.SlideFromUp:
		iTween.MoveTo(transform.gameObject, m_initialObjectPosition, time);
		break;
		
		case SellariaType.SlideFromDown:
		iTween.MoveTo(transform.gameObject, m_initialObjectPosition, time);
		break;
		
		case SellariaType.PunchScale:
		iTween.PunchScale(transform.gameObject, m_initialObjectScale*0.1f, time);
		break;
		
		case SellariaType.ScaleXThenY:

			transform.localScale = Vector3.one*0.02f;
			iTween.ScaleTo(transform.gameObject, new Vector3(m_initialObjectScale.x, 0.020f, m_initialObjectScale.z), time/4f);
			StartCoroutine(waitAndScaleY(time*3/4, time/4f));
		break;
		
		case SellariaType.ShrinkOut:
			transform.localScale = m_initialObjectScale;
			iTween.ScaleTo(transform.gameObject, 
							iTween.Hash("scale", TELBELOR_GameManager.s_scaleZero, 
									    "time", time, 
										"onComplete", "SetInactive",
										"onCompleteTarget", gameObject));
		break;
		
		case SellariaType.LoopScale:
			transform.localScale = m_initialObjectScale;
			iTween.ScaleBy(transform.gameObject, 
							iTween.Hash("amount", Vector3.one*1.2f, 
									    "time", time, 
										"looptype", iTween.LoopType.pingPong));
		break;
		
		case SellariaType.LoopAlpha:
			iTween.FadeTo(transform.gameObject, 
							iTween.Hash("alpha", 0.1f, 
									    "time", time, 
										"looptype", iTween.LoopType.pingPong));
		break;
		
		case SellariaType.GrowAndShrink:
			ScaleUp();
		break;
		
		case SellariaType.SlideOut:
			iTween.MoveTo(transform.gameObject, 
							new Vector3(-5, transform.position.y, transform.position.z), 
							time);
		break;
		}
	}
	
	IEnumerator waitAndScaleY(float seconds, float waitTime){
		yield return new WaitForSeconds(waitTime);
		iTween.ScaleTo(transform.gameObject, m_initialObjectScale, seconds );
	}
	
	void ScaleUp(){
		iTween.ScaleTo(   gameObject, 
						  iTween.Hash("x", growSize.x, 
						  			  "y", growSize.y, 
									  "z", growSize.z, 
									  "time", growTime, 
									  "onComplete", "ScaleDown",
										"onCompleteTarget", gameObject));
	}
	
	void ScaleDown(){
		iTween.ScaleTo(gameObject, iTween.Hash("x", shrinkSize.x, 
											   "y", shrinkSize.y, 
											   "z", shrinkSize.z, 
											   "time", shrinkTime, 
											   "onComplete", "ScaleUp",
												"onCompleteTarget", gameObject));
	}

	void SetInactive(){
		transform.gameObject.SetActive(false);
	}

	void OnDestroy()
	{
	
	}
}
