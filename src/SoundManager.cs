using UnityEngine;

/// <summary>
/// 
///  BGM、SE再生
/// 
/// </summary>

public class SoundManager : SingletonMonoBehaviour<SoundManager> {

	//  BGM ID
	public enum eBGMID{
		None = -1,
		bgm_main ,
		bgm_opening , 
		bgm_fiver ,
		bgm_explore ,
	}
	//  SE ID
	public enum eSEID{
		se_camera ,
		se_cancel ,
		se_openwindow ,
		se_eat ,
		se_ok ,
		jingle_fiver ,
		jingle_gameover ,
		jingle_greatsuccess ,
		jingle_rankup ,
		jingle_success ,
		jingle_evolution ,
		se_poyo,
		cracker2,
		
	}

	private AudioSource mAudioBgm;
	private AudioSource mAudioSe;
	private AudioClip[] mBgm;
	private AudioClip[] mSe;
	private eBGMID mNowPlay = eBGMID.None;

	//  BGM・SEはここにパスを記述してロードします
	public string[] _bgm = new string[]{
		"sound/BGM/bgm_main" ,
		"sound/BGM/bgm_opening" , 
		"sound/BGM/bgm_fiver" , 
		"sound/BGM/bgm_explore" , 
	};

	public string[] _se = new string[]{
		"sound/SE/se_camera" ,
		"sound/SE/se_cancel" ,
		"sound/SE/se_openwindow" ,
		"sound/SE/se_eat" ,
		"sound/SE/se_ok" ,
		"sound/JINGLE/jingle_fiver" ,
		"sound/JINGLE/jingle_gameover" ,
		"sound/JINGLE/jingle_greatsuccess" ,
		"sound/JINGLE/jingle_rankup" ,
		"sound/JINGLE/jingle_success" ,
		"sound/JINGLE/jingle_evolution" ,
		"sound/SE/se_poyo",
		"sound/SE/cracker2",
	
	};

	public bool mPlaySoundFlag;

	void Awake () { 
		if( this != SingletonMonoBehaviour<SoundManager>.Instance ){
			Destroy(this);
			return; 
		}
		
		// Sized from the last enum member, so a new BGM added after bgm_explore also needs this
		// bound and a matching path in _bgm.
		mBgm = new AudioClip[(int)eBGMID.bgm_explore + 1];
		// Sized from cracker2; _se must list paths in exactly the eSEID order or the wrong clip
		// loads.
		mSe = new AudioClip[(int)eSEID.cracker2 + 1];
		mAudioBgm = gameObject.AddComponent<AudioSource>();
		mAudioSe = gameObject.AddComponent<AudioSource>();
		mPlaySoundFlag = true;
	}

	//	何らかのデータ値を初期化したい時
	public void InitData(){
	}

	//  BGMを再生
	public void PlayBgm(eBGMID bgm){
		// Recorded even while sound is off, so resBgm can later restart the track that should be
		// playing. The same track is left alone only while it plays, so after sound is turned
		// back on it starts.
		if( mNowPlay == bgm && mAudioBgm.isPlaying )
			return;
		mNowPlay = bgm;
		
		if( !mPlaySoundFlag )
			return;
		
		// Clips are loaded on first use and cached per ID; a missing resource path makes
		// Instantiate fail here.
		if( mBgm[(int)bgm] == null ){
			mBgm[(int)bgm] = Instantiate( Resources.Load<AudioClip>(_bgm[(int)bgm] ) );
		}
		mAudioBgm.loop = true;
		mAudioBgm.clip = mBgm[(int)bgm];
		mAudioBgm.Play();
	}

	//  BGMを止める
	public void StopBgm(){
		mNowPlay = eBGMID.None;
		mAudioBgm.Stop();
	}

	//  SEを止める
	public void StopSe(){
		mAudioSe.Stop();
	}

	//  SEを再生
	public void PlaySe(eSEID se){
		if( !mPlaySoundFlag )
			return;
		if( mSe[(int)se] == null ){
			mSe[(int)se] = Instantiate( Resources.Load<AudioClip>(_se[(int)se] ) );
		}
		if( !mAudioSe.isPlaying )
			mAudioSe.loop = false;
		// PlayOneShot lets effects overlap and leaves any looped clip set by PlayLoopSe in place,
		// still looping while it plays.
		mAudioSe.PlayOneShot( mSe[(int)se] );
	}
	public void PlayLoopSe(eSEID se){
		if( !mPlaySoundFlag )
			return;
		if( mSe[(int)se] == null ){
			mSe[(int)se] = Instantiate( Resources.Load<AudioClip>(_se[(int)se] ) );
		}
		mAudioSe.loop = true;
		mAudioSe.clip = mSe[(int)se];
		mAudioSe.Play();
	}
	//  SE再生中判定
	public bool IsPlaySe(){
		return mAudioSe.isPlaying;
	}

	//設定シーン出入り口でストップ
	public void StopBgmSettei(){
		mAudioBgm.Stop();
	}
	//	bgm再生
	public void resBgm(){
		
		// mNowPlay is None (-1) after StopBgm and before any PlayBgm: there is nothing to resume.
		if( mNowPlay == eBGMID.None )
			return;
		if( mBgm[(int)mNowPlay] == null ){
			mBgm[(int)mNowPlay] = Instantiate( Resources.Load<AudioClip>(_bgm[(int)mNowPlay] ) );
		}
		mAudioBgm.clip = mBgm[(int)mNowPlay];
		mAudioBgm.Play();
	}
	public void SetPlaySoundFlag(bool bl){
		mPlaySoundFlag = bl;
	}
	}
