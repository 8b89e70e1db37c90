/*
 * Drives the player's car on each physics step, in a single scene-wide instance whose FixedUpdate
 * schedules GameStart. GameStart reads keyboard or tilt input, then moves and steers the car,
 * burns fuel, scores near misses and time spent left of centre, and starts special police events
 * by distance. Trigger callbacks handle pickups, hits from AI cars and road-segment spawning
 * through producedAICar. Deadjudge ends the run when lives or both fuel tanks reach zero, and
 * Flipcar animates a hit. State is kept in public fields, and the car calls into the UImanger,
 * soundControl and informationsave singletons.
 */
using UnityEngine;
using System.Collections;

public class CarControl : MonoBehaviour {
	/// <summary>
	/// Set in Awake, so it points at the most recently awakened car.
	/// </summary>
	public static CarControl mycarcontrol;

	public float runedDisntance=0;

	public float runscore=0;
	public float temporaryscoreforUI=0;

	/// <summary>
	/// Lives, raised by "life" pickups up to 5 and lowered by AI hits down to 0; 0 ends the run in
	/// Deadjudge.
	/// </summary>
	public int Mylife=1;
	/// <summary>
	/// Forward distance moved per physics step; TouchEvent eases it between minSpeedScale and
	/// maxSpeedscale.
	/// </summary>
	public float currentspeedscale=0.5f;
	public float minSpeedScale=0.5f;
	public float maxSpeedscale=1f;
	private float translatescale=20f;

	private float yVelocity=0;
	private float _playerDirX=0;

	public float _dangerousCargold=0;

	//计算 时间 的秒变量
	private float _time=0.0f;
	//计算 时间 的分变量
	private float _time1=0.0f;
	private float time1=0.0f;
	//被撞后旋转角度
	private float _y=0.0f;

	[HideInInspector]
	public float masteroilvalueFORUI,auxiliaryoilvalueFORUI;
	public float master_oilboxnum=1;
	public float auxiliary_oilboxnum=1;
	public float JoyOilBoxNum=1;

	public Transform _Carbody;

	//车子死亡的判断
	public bool Isdead=false;
	//被撞后
	public bool Isimpact=false;
	//用钻石买，刷新状态
	public bool Isbuylife=false;
	//车头的方向向量
	private Vector3 playerDIR=Vector3.zero;
	[HideInInspector]
	public bool isbackward=false;
	public float _shijian=0;
	public Transform nearwheel;
	/// <summary>
	/// Counts speed-up stages from 1 to 9; each stage raises both speed scales and the UI speed
	/// target.
	/// </summary>
	public float _speedup_times=1;
	public float speedupscale=4f;
	/// <summary>
	/// Position captured at a hit or at death; Vector3.zero means not yet captured.
	/// </summary>
	public Vector3 temporarypos=Vector3.zero;

	public GameObject _effect_speedline;
	public GameObject _effect_n2o;
	public Transform peoplebody;

	//方向盘
	float rotationSnapTime=0.3f;
	private string previouscarname=string.Empty;

	/// <summary>
	/// Fuel drain multiplier: 1 inside x in (-8, 8) and 3 near the edges, set in addtionscore.
	/// </summary>
	public float leftorrightfactor=1;

	[HideInInspector]
	public bool isboth=false;

	public float gametime=0;

	GameObject nearcar;
	public int specialCount=1;
	int carRoad;
	public float maxspeed=275;
	public float minspeed=100;
	public float _maxspeed;
	public float _minspeed;
	float second;
	float minute;
	float hour;

	public bool istestevent=false;

	public GameObject Playerbody;

	void Awake(){
		mycarcontrol=this;
	}
	void Start () {
		// Overrides the field's initial 20, which makes the sideways steering limits 2660 with
		// touch and 1325 without.
		translatescale=2650;
		oilsetup();
		Resettime();

	}
	void Update(){
		// While paused, the rider's tilt tween is held at its start pose on every frame.
		if(informationsave.MyinformationSave.isPause){
			peoplebody.GetComponent<TweenRotation>().ResetToBeginning();
		}
	}

	void FixedUpdate(){
		if(informationsave.MyinformationSave.isGameStart){
			// Each physics step while the game has started queues one GameStart call for one
			// second later, so GameStart runs at the physics rate after a one-second lag.
			Invoke("GameStart",1);
		}
	}
	//游戏中...
	void GameStart(){
		if(informationsave.MyinformationSave.isGameStart){
			// Requiring timeScale to be exactly 1 makes any slowed or stopped time skip movement,
			// fuel and scoring.
			if( !Isdead && Time.timeScale==1 && !Isimpact){


				oilSystem();

				playerDIR.z=Input.GetAxis("Vertical");

				// The editor steers with the Horizontal axis and devices with accelerometer x;
				// both feed the same per-step direction vector.
				if(Application.platform == RuntimePlatform.WindowsEditor){
					playerDIR.x=Input.GetAxis("Horizontal");
				}
				else{
					playerDIR.x=Input.acceleration.x;
				}
				if(playerDIR.sqrMagnitude>1){
					playerDIR.Normalize();
				}
				playerDIR*=Time.fixedDeltaTime;
				Run();
				// The clamp runs after Run has moved the car, so the lane lookup in carPositionX
				// always sees a position inside ±9.5.
				LimitePosition_X();			
				carPositionX();

				TouchEvent();
				//双车并行
				Bothpolicecar();
				judgebackwards();
				addtionscore();

				// Distance is taken straight from the world z coordinate, not summed from speed.
				runedDisntance=transform.position.z;
				_shijian+=Time.fixedDeltaTime;
				gametime+=Time.fixedDeltaTime;
				//游戏基本系统结束	
			}
			// Revive after a purchase: at least one life is given back, both tanks are refilled
			// only if the auxiliary tank is empty, and the flip animation plays before both flags
			// clear.
			if(Isdead && Isbuylife){
				UImanger._isDisplayInterstitial=false;
				if(Mylife==0 ){					
					Mylife=1;
				}
			
				
				if( auxiliaryoilvalueFORUI==0){
					oilsetup();
				}			
					
				StartCoroutine(Flipcar());
				Isdead=false;
				Isbuylife=false;
			}			
		}
		// Runs on every GameStart call, even before the game has started.
		Deadjudge();
	}

	//车子向前奔驶
	void Run(){
		transform.Translate(transform.TransformDirection(Vector3.forward)*currentspeedscale);		
	
		// playerDIR is already scaled by fixedDeltaTime, so these ±0.1 thresholds apply to the
		// per-step value. Full tilt at a step of 0.02 gives 0.02, a weight of 0.02, so 15+(2660-15)*0.02
		// ≈ 67.9, times 0.02 ≈ 1.36 units sideways.
		if(playerDIR.x>=0.1f){
			_playerDirX=1;
		}
		else if(playerDIR.x<=-0.1f){
			_playerDirX=-1;
		}
		else{
			_playerDirX=playerDIR.x;
		}
		//使用方向控制转向
		if(Input.touchCount>0){
			transform.Translate(transform.TransformDirection(Vector3.right)*((Mathf.Lerp(15f,translatescale+10f,Mathf.Abs(_playerDirX)))*playerDIR.x));
		}
		else{
			transform.Translate(transform.TransformDirection(Vector3.right)*((Mathf.Lerp(15f,translatescale/2,Mathf.Abs(_playerDirX)))*playerDIR.x));
		}
		nearwheel.Rotate(Vector3.right*100,Space.Self);

		//方向参考角度controlAngel
		float controlAngel=Mathf.Clamp(playerDIR.x*-3000,-25f,25f);
		
		float from=_Carbody.eulerAngles.z;
		
		if(Input.touchCount>0){
			// A smoothing time of 0.3 s with touch and 0.15 s without, so the body leans back
			// faster when no finger is down.
			from=Mathf.SmoothDampAngle(from,controlAngel,ref yVelocity,rotationSnapTime);
		}
		else{
			from=Mathf.SmoothDampAngle(from,controlAngel,ref yVelocity,rotationSnapTime/2f);
		}
		_Carbody.transform.rotation=Quaternion.Euler(Vector3.forward*from);

		// Stage n triggers once 30·n seconds have passed (30, 60, 90 …). The `< 9` test allows at
		// most eight raises, after which both scales are 0.52 higher.
		if(_shijian>=(30*_speedup_times)&&_speedup_times<9){
			_speedup_times++;
			minSpeedScale+=0.065f;
			maxSpeedscale+=0.065f;
			StartCoroutine(speedAddadd());
			soundControl.m_soundControl.playSystemSpeedUpSound();
			UImanger.myuimanger.isshow=true;
		}
	}
	
	IEnumerator  speedAddadd () {
		// Raises both UI speed bounds by 10 per second, one frame at a time, until _maxspeed
		// reaches maxspeed + 15·(stage − 1); at stage 2 that target is 290.
		while(_maxspeed<maxspeed+(15*_speedup_times-15)){
			_minspeed+=Time.deltaTime*10;
			yield return _maxspeed+=Time.deltaTime*10;
		}
	}
	//限制车的活动范围
	void LimitePosition_X(){
		float _x=transform.position.x;
		_x=Mathf.Clamp(_x, -9.5f,9.5f);
		transform.position=new Vector3(_x,transform.position.y,transform.position.z);
	}
	public float UI_speed=0f;
	public float timeforUI=0;
	void TouchEvent(){
		if(Input.touchCount>=1){
			if(Input.GetTouch(0).phase==TouchPhase.Began){
				peoplebody.GetComponent<TweenRotation>().ResetToBeginning();
				peoplebody.GetComponent<TweenRotation>().Play(true);
			
			}
		}
		for(int i=0;i<Input.touchCount;i++){
			if(Input.GetTouch(i).phase==TouchPhase.Moved){
				_effect_speedline.SetActive(true);				
			}
		}
		
		if(Input.touchCount>=1 || Input.GetAxis("Vertical")>0){
			_time1=0;
			_time+=Time.fixedDeltaTime;			
			// The lerp factor _time/speedupscale reaches 1 after 4 s of holding, at which point
			// the speed snaps to maxSpeedscale; _time1 is cleared so that slowing down later ramps
			// from zero again.
			currentspeedscale=Mathf.Lerp(currentspeedscale,maxSpeedscale,_time/speedupscale);
			UI_speed=Mathf.SmoothStep(UI_speed,_maxspeed,_time/speedupscale);
			soundControl.m_soundControl.screenClick();
			_effect_n2o.SetActive(true);
			EventDelegate.Add(peoplebody.GetComponent<TweenRotation>().onFinished,PlayTrue);
			
		}
		else if(!isTAI){
			_time=0;			
			_time1+=Time.fixedDeltaTime;
			currentspeedscale=Mathf.Lerp(currentspeedscale,minSpeedScale,_time1/speedupscale);
			UI_speed=Mathf.SmoothStep(UI_speed,_minspeed,_time1/speedupscale);
			_effect_speedline.SetActive(false);
			_effect_n2o.SetActive(false);
			soundControl.m_soundControl.screenNormal();
		}	
	}
	
	void PlayTrue(){
		_effect_speedline.SetActive(true);
		peoplebody.GetComponent<TweenRotation>().ResetToBeginning();
	}

	//油料系统 油量判断
	void oilSystem(){		
		if(masteroilvalueFORUI>0){
			// The drain is 0.007 per second times the multiplier, so a tank of 0.1 lasts about
			// 14.3 s mid-road, or about 4.8 s near the edges.
			masteroilvalueFORUI-=0.007f*leftorrightfactor*Time.fixedDeltaTime;
			masteroilvalueFORUI=Mathf.Clamp(masteroilvalueFORUI,0,1);
		}
		else{
			auxiliaryoilvalueFORUI-=0.007f*leftorrightfactor*Time.fixedDeltaTime;
			auxiliaryoilvalueFORUI=Mathf.Clamp(auxiliaryoilvalueFORUI,0,1);
		}
	}
	//游戏初始时 两油量值
	public void oilsetup(){
		masteroilvalueFORUI=oiltime(master_oilboxnum);
		auxiliaryoilvalueFORUI=oiltime(auxiliary_oilboxnum);
	}
	//油量计算
	float oiltime(float num){		
		// Converts a box count to a tank level: one box gives 0.1.
		return num/10;
	}

	//碰撞判断
	void OnTriggerEnter(Collider other) {
	
		if(other.collider.tag=="oil"){
			
			Destroy(other.collider.gameObject);
			if(masteroilvalueFORUI<1){
				// The refill is not clamped here, so 0.95 becomes 1.05; the next oilSystem call
				// clamps it back to 1.
				masteroilvalueFORUI+= oiltime(JoyOilBoxNum);
			}
			soundControl.m_soundControl.playGetOilSound();
		}
		else if(other.collider.tag=="life"){
		
			Destroy(other.collider.gameObject);
			soundControl.m_soundControl.playGetOilSound();
			Resources.UnloadUnusedAssets();
			if(Mylife<5){
				Mylife++;
			}
		}
		else if(other.collider.tag=="AI"){

			if(Mylife>0){
				Mylife--;
				soundControl.m_soundControl.playCarHurtSound();
				Isimpact=true;
			
				// The integer overload excludes the maximum, so the yaw used by Flipcar is from
				// -80 to 79 degrees.
				_y=Random.Range(-80,80);
			}				
			// Captured even when no life is left, so the flip and the death screen use the point
			// of impact.
			temporarypos=transform.position;

		}

		if(other.collider.tag == "leftArea"){
			// Entering a road-area trigger flags that side for producedAICar and asks it to spawn
			// new cars; leaving the trigger destroys it.
			producedAICar.getInstance().isNewleftCar = true;
		
			producedAICar.getInstance().newCars();
		}

		if(other.collider.tag == "rightArea"){
				
			producedAICar.getInstance().isNewRightCar = true;
		
			producedAICar.getInstance().newCars();
		}
	}

	void OnTriggerExit(Collider other) {
		if(other.collider.tag == "leftArea"){		
			Destroy(other.collider.gameObject);
		}
		if(other.collider.tag == "rightArea"){		
			Destroy(other.collider.gameObject);
		}
	}

	void OnCollisionEnter(Collision collision){
		print("................");
	}


	//游戏结束判断
	void Deadjudge(){		
		if(Mylife==0 || (masteroilvalueFORUI == 0 && auxiliaryoilvalueFORUI==0)){
			soundControl.m_soundControl.closedCarWaitSound();
			soundControl.m_soundControl.closedCarSpeedUpSound();
			// Only the first death check captures the position, because Flipcar sets it back to
			// zero.
			if(temporarypos==Vector3.zero){
				temporarypos=transform.position;
			}		
			Isdead=true;
						
			UImanger.myuimanger.OverTipsUIShow();

		}	
		if(Isimpact){
			// Started again on every call while Isimpact is set; each start advances the shared
			// time1, so the tilt is complete once 0.5 s of steps have built up.
			StartCoroutine(Flipcar());
		}
	}
	
	IEnumerator Flipcar () {		
		soundControl.m_soundControl.closedCarWaitSound();
		soundControl.m_soundControl.closedCarSpeedUpSound();
		SendMessage("CarFlash",true);
		time1+=Time.fixedDeltaTime;
		// Lerp and SmoothStep clamp their factor, so the body tilts toward the random yaw and -59
		// roll while the car slides to x = 0 and 30 units past the impact point.
		_Carbody.localEulerAngles=Vector3.Lerp(Vector3.zero,new Vector3(0,_y,-59),2*time1);
		float wantpos_z= Mathf.SmoothStep(transform.position.z,(temporarypos.z+30), 0.25f*time1);
		float wantpos_x= Mathf.SmoothStep(transform.position.x,0,0.5f*time1);
		transform.position=new Vector3(wantpos_x,transform.position.y,wantpos_z);	
		// After 1.5 s the first coroutine to wake clears the impact and straightens the body, and
		// every coroutine zeroes the shared timer and the position.
		yield return new WaitForSeconds(1.5f);
		if(Isimpact){
			_Carbody.localEulerAngles=Vector3.zero;
			Isimpact=false;
		}
		temporarypos=Vector3.zero;
		time1=0;
	}

	void judgebackwards(){
		if((transform.position.x < 0)){
			// While left of centre, runscore gains 100 per second, which is 2 points per 0.02 s
			// step.
			temporaryscoreforUI+=Time.fixedDeltaTime*100f;					
			isbackward=true;
		}else{
			temporaryscoreforUI=0;				
			isbackward=false;
		}
		if(temporaryscoreforUI!=0){
			runscore+=Time.fixedDeltaTime*100;
		}			
		
	}

	//车子附近车的判断
	void addtionscore(){		
		RaycastHit hit;
		// Rays are cast from 1 unit above the car, 2.5 units to its right and then to its left.
		// The left ray is tried only if the right ray hit nothing.
		if(Physics.Raycast(transform.position + transform.TransformDirection(Vector3.up*1),transform.TransformDirection(Vector3.right),out hit,2.5f) 
		   ||Physics.Raycast(transform.position + transform.TransformDirection(Vector3.up*1),transform.TransformDirection(Vector3.left),out hit,2.5f)
		   ){			
			// A hit that is not an AI car, or is 2 or more units away, leaves nearcar with its
			// previous value.
			if(hit.collider.tag=="AI" && hit.distance<2f){
				
				nearcar=hit.collider.transform.root.gameObject;
			}
		}		
		else{
			nearcar=null;
		}	
	
	
		if((transform.position.x < 8f)&&(transform.position.x > -8f)){
			leftorrightfactor=1;
		}
		else{
			leftorrightfactor=3;
		}	
		if(nearcar!=null){
			// A near miss counts once per distinct car name, so staying beside the same car does
			// not add more.
			if(nearcar.name != previouscarname ){
				_dangerousCargold++;
				UImanger.myuimanger.DangerousCAR();
				previouscarname=nearcar.name;
			}

		}
	}


	//判断车左右一边
	void carPositionX(){
		// x values of exactly 0 or -5 fall through and keep the previous lane.
		if( transform.position.x < 0f && transform.position.x > -5f){
			carRoad=1;
		}
		else if(transform.position.x < -5f && transform.position.x > -10f){
			carRoad=2;
		}
		else if(transform.position.x > 0f){
			carRoad=3;
		}
	}

	//调用者：ProducedAICar 为了AI车撞上player车时 不会遮挡了幅道
	public int getCarRoad(){
		return carRoad;
	}
	//保存每次游戏的相关数据
	public void SaveDate(){			
		// Values are truncated to int before saving.
		informationsave.MyinformationSave.SaveDistance((int)runedDisntance);
		informationsave.MyinformationSave.SaveScore_onematch((int)runscore);
		informationsave.MyinformationSave.SaveAvoidTime((int)_dangerousCargold);
		gameOverData.mygameoverdate.initGameOverUI();
	}

	//计时
	public string calculateTime(){
		// Seconds roll over at 60 and minutes at 60, giving strings like 0'2'13.4.
		if(gametime>=60){
			// Carries at most one minute per call, and gametime keeps the seconds remainder; the
			// minutes only advance when this is called.
			minute++;
			gametime-=60;
			Resources.UnloadUnusedAssets();
		}
		if(minute>=60){
			hour++;
			minute=0;
		}
		return hour+"'"+minute.ToString()+"'"+gametime.ToString("f1");
	}
	//计时置0
	public void Resettime(){
		second=0;
		minute=0;
		hour=0;

		// Also undoes speedAddadd's raises by copying the configured speeds back into the UI
		// bounds.
		_maxspeed=maxspeed;
		_minspeed=minspeed;
	}

	//两个警车行动了
	void Bothpolicecar(){

		if(specialCount == 1){			
			// The first event fires at distance 1800. Event n then fires at 1800 + (n−1)·500, so
			// event 2 is at 2300 and event 3 at 2800; each call fires at most one event.
			if(runedDisntance >= 1800 && !isboth){
				producedAICar.getInstance().startSpecialTime(specialCount);
				isboth = true;
				specialCount++;
			}
		}else{
			if(specialCount % 2 == 1){
				if(runedDisntance >= (1800+(specialCount-1)*500)){
					producedAICar.getInstance().startSpecialTime(specialCount);
					specialCount++;
				}
			
			}else{
				if(specialCount % 2 == 0 && runedDisntance >= (1800+(specialCount-1)*500)){
					producedAICar.getInstance().startSpecialTime(specialCount);
					specialCount++;
				}
			}
			
		}
	}

	//车撞到靠近的车，车是加速度的过程
	public void RayAccEvent(){
		if(!isacc){
			_effect_n2o.SetActive(true);
			// When not accelerating, the boost steps down by 0.5 per call until it is not
			// positive, and then it is pinned to 0.
			if(acrossAccScale>0){
				acrossAccScale-=0.5f;
			}else{
				acrossAccScale=0;
			}
			Debug.DrawRay(transform.position+transform.TransformDirection(Vector3.up*1),Vector3.right*2);
			RaycastHit hit;
			//撞到右边
			if( Physics.Raycast(transform.position + transform.TransformDirection(Vector3.up*1),Vector3.right,out hit,1.25f)){
				if(hit.collider.tag == "AI" ){
					isTAI=true;				
					isacc=true;
					acctimes=0;
				}
			}		
			else if( Physics.Raycast(transform.position +transform.TransformDirection(Vector3.up*1),Vector3.left,out hit,1.25f)){
				if(hit.collider.tag == "AI" ){
					isTAI=true;
					isacc=true;
					acctimes=0;
				}
			}
		}
			
			if(isTAI){
				acctimes+=Time.deltaTime;
				if(acctimes<=0.4f){
					// For the first 0.4 s the boost follows the curve: at t = 0.4 it is 0.4 ·
					// ac(0.4) · 125 = 50 · ac(0.4).
					acrossAccScale=Mathf.Lerp(0,ac.Evaluate(acctimes)*125f,acctimes);
				}
				else if(acctimes>0.4f && acctimes<=3 || _Carbody.transform.localPosition.z>0.00001f){
					isacc=false;
				}
				else {
					isTAI=false;
					acctimes=0;	
					isacc=false;
				}
			}

	}

	bool isacc=false;
	float acctimes=0;
	float  acrossAccScale=0;
	public bool isTAI=false;
	//X最大接近值
	public AnimationCurve ac;

	//重置角度
	public void AcrossACCReset(){
	
		// Clears every boost flag and timer and hides both effects, for use outside the boost
		// cycle.
		peoplebody.GetComponent<TweenRotation>().enabled=false;
		isacc=false;
		isTAI=false;
		acctimes=0;
		acrossAccScale=0;
		_effect_speedline.SetActive(false);
		_effect_n2o.SetActive(false);
	}
	void PeopleEvent(){
	
	}
}
