/*
 * Represents one cue in a playback list: its audio file, delay, skip and end times, pan, volume,
 * loop flag and four triggers (start, pause, fade in, fade out), plus the audio chain that plays
 * it. CreateWavePlayer must succeed before playback. It opens the file with an AudioFileReader,
 * wraps it in a WaveChannel32 for pan and volume, then an offset provider for delay and skip, then
 * a fade provider, and hands the result to a WaveOutEvent. When playback stops, OnPlaybackStopped
 * either asks the shared SoundManager to replay a looping cue that reached its end, or reports the
 * stop to it. Times are saved through string properties, while the live audio objects are marked
 * XmlIgnore.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using NAudio;
using NAudio.Wave;
using NAudio.Wave.SampleProviders;
using System.Diagnostics;
using System.Xml.Serialization;
using System.Reflection;

namespace MelbeTro
{
	/// <summary>
	/// Dispose releases only the player and reader. Pan, volume, times and triggers stay set, so
	/// CreateWavePlayer can rebuild the chain from them.
	/// </summary>
	public class QueItem : System.IDisposable
	{

		#region member variable

		/// <summary>
		/// Each trigger is created already carrying its own type. The setters that replace a
		/// trigger also rebuild the trigger name.
		/// </summary>
		QueTrigger m_StartTrigger = new QueTrigger( TriggerType.Start );
		QueTrigger m_PauseTrigger = new QueTrigger( TriggerType.Pause );
		QueTrigger m_FadeInTrigger = new QueTrigger( TriggerType.FadeIn );
		QueTrigger m_FadeOutTrigger = new QueTrigger( TriggerType.FadeOut );

		/// <summary>
		/// True only while CreateWavePlayer runs. It is reset in its finally block, so it clears
		/// even on an early return or an exception.
		/// </summary>
		private bool	m_bLoading=false;
		private int		m_QueID;
		private int		m_QueNo;
		private string	m_strTitle = "";
		private string	m_strTriggerName;
		private string	m_strFileName = "";
		private bool	m_bLoop;

		private AudioFileReader			m_Reader;
		private IWavePlayer				m_WavePlayer;
		private WaveChannel32			m_WaveCh32;

		private Status					m_Status;
		
		private FadeInOutSampleProviderEx	m_FadeInOutProvider;
		private int						m_nFadeInTime;
		private int						m_nFadeOutTime;
		
		private OffsetSampleProviderEx		m_OffsetProvider;
		private TimeSpan				m_tsDelayBy;
		private TimeSpan				m_tsSkipOver;
		private TimeSpan				m_tsEndPos;

		private float					m_fPan;
		private float					m_fVolume;

		/// <summary>
		/// Nullable, but the constructor sets it to DateTime.MinValue, so it is null only if null
		/// is assigned later.
		/// </summary>
		private DateTime? m_dtPlayStartTime=null;

		#endregion

		#region property

		public bool IsLoading { 
			get { return m_bLoading; }
		}

		public int QueID { 
			get { return m_QueID; }
			set { m_QueID=value; }
		}

		public int QueNo { 
			get { return m_QueNo; }
			set { m_QueNo=value; }
		}

		public string TriggerName {
			get {
				MakeTiggerName();
				return m_strTriggerName;
			}
		}

		/// <summary>
		/// A trigger counts as set if its key is non-null and not Escape, or its note number is not
		/// -1, or its pad ID is not -1. The &amp;&amp; binds tighter than the ||. Each set trigger
		/// adds a two-letter code and a space, and the final space is removed. For example, start
		/// and fade-out set gives "SS FO"; no trigger set gives "none".
		/// </summary>
		public void MakeTiggerName() {
			string strTirggerName = "";

			if (m_StartTrigger.Key != null && m_StartTrigger.Key != Keys.Escape
				|| m_StartTrigger.NoteNo != -1 || m_StartTrigger.PadID != -1)
				strTirggerName += "SS ";

			if (m_PauseTrigger.Key != null && m_PauseTrigger.Key != Keys.Escape
				|| m_PauseTrigger.NoteNo != -1 || m_PauseTrigger.PadID != -1)
				strTirggerName += "PS ";

			if (m_FadeInTrigger.Key != null && m_FadeInTrigger.Key != Keys.Escape
				|| m_FadeInTrigger.NoteNo != -1 || m_FadeInTrigger.PadID != -1)
				strTirggerName += "FI ";

			if (m_FadeOutTrigger.Key != null && m_FadeOutTrigger.Key != Keys.Escape
				|| m_FadeOutTrigger.NoteNo != -1 || m_FadeOutTrigger.PadID != -1)
				strTirggerName += "FO ";

			if (strTirggerName.Length == 0)
				m_strTriggerName = "none";
			else
				m_strTriggerName = strTirggerName.Remove(strTirggerName.Length - 1);
		}

		public QueTrigger StartTrigger {
			get { return m_StartTrigger; }
			set {
				m_StartTrigger = value;
				MakeTiggerName();
			}
		}

		public QueTrigger PauseTrigger {
			get { return m_PauseTrigger; }
			set {
				m_PauseTrigger = value;
				MakeTiggerName();
			}
		}

		public QueTrigger FadeInTrigger {
			get { return m_FadeInTrigger; }
			set {
				m_FadeInTrigger = value;
				MakeTiggerName();
			}
		}

		public QueTrigger FadeOutTrigger {
			get { return m_FadeOutTrigger; }
			set {
				m_FadeOutTrigger = value;
				MakeTiggerName();
			}
		}

		public string Title { 
			get {	return m_strTitle; }
			set {	m_strTitle=value;	}
		}

		public string FileName {
			get {	return m_strFileName; }
			set {
				try {
					// A rooted path is stored relative to the executable's location, so cue lists
					// survive moving the program folder together with its audio. The result is a
					// URI string, so separators become '/'; its escapes are undone so that a name
					// with spaces is stored as it is on disk. If this conversion fails, for
					// example because the entry assembly is unavailable, the value is kept
					// exactly as given.
					if (Path.IsPathRooted(value))
					{
						Uri exeUri = new Uri(Assembly.GetEntryAssembly().Location);
						Uri fileUri = exeUri.MakeRelativeUri(new Uri(value));
						m_strFileName = Uri.UnescapeDataString(fileUri.ToString());
					} else {
						m_strFileName = value;
					}
				}
				catch
				{
					m_strFileName = value;
				}
			}
		}

		/// <summary>
		/// The file name resolved against the executable's folder, where FileName is relative to,
		/// so the file is found whatever the working directory is. A rooted name stays as it is.
		/// </summary>
		[XmlIgnore]
		public string FullFileName {
			get {	return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, m_strFileName); }
		}

		public bool IsLoop {
			get {	return m_bLoop; }
			set {	m_bLoop=value; }
		}

		[XmlIgnore]
		public AudioFileReader Reader { 
			get { return m_Reader; }
		}

		[XmlIgnore]
		public IWavePlayer WavePlayer { 
			get { return m_WavePlayer; }
		}

		public bool IsAudioLoaded { 
			get { return m_WavePlayer != null; }
		}

		public Status PlayStatus { 
			get { return m_Status; }
			set { m_Status=value; }
		}

		[XmlIgnore]
		public WaveChannel32 WaveCh32 { 
			get { return m_WaveCh32; }
		}
		
		[XmlIgnore]
		public FadeInOutSampleProviderEx FadeInOutProvider { 
			get { return m_FadeInOutProvider; }
		}
		
		public int FadeInTime { 
			get { return m_nFadeInTime; }
			set { m_nFadeInTime=value; }
		}
		
		public int FadeOutTime { 
			get { return m_nFadeOutTime; }
			set { m_nFadeOutTime=value; }
		}
		
		[XmlIgnore]
		public OffsetSampleProviderEx OffsetProvider { 
			get { return m_OffsetProvider; }
		}

		public bool IsSkipping {
			get { return m_OffsetProvider.IsSkipping; }
		}

		[XmlIgnore]
		public TimeSpan DelayBy {
			get { return m_tsDelayBy; }
			set { m_tsDelayBy=value; }
		}

		public string DelayByString {
			get { return m_tsDelayBy.ToString();		}
			// TimeSpan.Parse throws on text it cannot read, such as an empty string. ToString
			// writes the invariant form, for example "00:00:05", which parses back to the same
			// value.
			set { m_tsDelayBy=System.TimeSpan.Parse(value);	}
		}

		[XmlIgnore]
		public TimeSpan SkipOver {
			get { return m_tsSkipOver; }
			set { m_tsSkipOver=value; }
		}

		public string SkipOverString {
			get { return m_tsSkipOver.ToString();		}
			set { m_tsSkipOver=System.TimeSpan.Parse(value);	}
		}

		[XmlIgnore]
		public TimeSpan EndPos {
			get { return m_tsEndPos; }
			set { m_tsEndPos=value; }
		}

		public string EndPosString {
			get { return m_tsEndPos.ToString();		}
			set { m_tsEndPos=System.TimeSpan.Parse(value);		}
		}

		public float PanValue {
			get { 
				return m_fPan;
			}
			set {
				m_fPan=value;
				// When the audio is already loaded, the new pan goes straight to the live channel
				// and is heard at once. Otherwise it is applied when CreateWavePlayer builds the
				// channel.
				if(m_WaveCh32!=null)
					m_WaveCh32.Pan=m_fPan;
			}
		}

		/// <summary>
		/// Maps the pan range -1..1 to -100..100 and rounds to the nearest whole number, so a
		/// stored 0.53 reads back as 53 and not 52.
		/// Unlike PanValue, the setter does not push the value to a loaded channel.
		/// </summary>
		public int PanIntValue {
			get { 
				float fPan = m_fPan * 100;
				return (int)Math.Round(fPan);
			}
			set {
				// Dividing by 100F keeps the fraction: 53 becomes 0.53, where integer division
				// would give 0.
				m_fPan = value / 100F;
			}
		}


		public float VolumeValue {
			get {
				return m_fVolume;
			}
			set {
				m_fVolume=value;
				if (m_WaveCh32 != null)
					m_WaveCh32.Volume=m_fVolume;
			}
		}

		/// <summary>
		/// The value from Utility.ConvetRatioTodb is clamped to the range -60 to 24. For example,
		/// -80 reads as -60 and 30 reads as 24. Anything between -60.01 and -60 passes through
		/// unchanged.
		/// </summary>
		public float DecivelValue {
			get { 
				float fnDesivel = Utility.ConvetRatioTodb(m_fVolume);
				
				if (fnDesivel < -60.01F)
					fnDesivel = -60;
				if (24 < fnDesivel)
					fnDesivel = 24;

				return fnDesivel;
			}
		}

		public DateTime? StartTime {
			get { return m_dtPlayStartTime; }
			set { m_dtPlayStartTime=value; }
		}

		#endregion

		// 初期化
		public QueItem()
		{ 
			// Volume 1 is unity gain and pan 0 is centre for WaveChannel32. The status starts as
			// Error.
			m_QueID=0;
			m_QueNo=0;
			m_strFileName="";
			m_Status=Status.Error;
			m_dtPlayStartTime=DateTime.MinValue;
			m_tsDelayBy=System.TimeSpan.Zero;
			m_tsSkipOver=System.TimeSpan.Zero;
			m_tsEndPos=System.TimeSpan.Zero;
			m_fVolume=1;
			m_fPan=0;
		}

		// 破棄
		public void Dispose()
		{
			try{
				// The player is released before the reader it pulls samples from. Exceptions are
				// traced, not rethrown.
				if(m_WavePlayer!=null) {
					m_WavePlayer.Dispose();
					m_WavePlayer=null;
				}
				if (m_Reader != null) {
					m_Reader.Dispose();
					m_Reader=null;
				}
			}
			catch(Exception e) {
				Trace.Write(string.Format("Exception occured. [{0}]\n", e.Message));
			}
		}

		public bool CreateWavePlayer() {
			try {
				m_bLoading=true;
				
				// Releases any earlier player and reader first, so reloading does not keep the
				// previous file open.
				Dispose();

				if(File.Exists(FullFileName)) {
					if (m_Reader != null) {
						m_Reader.Dispose();
						m_Reader = null;
					}
					m_Reader = new AudioFileReader(FullFileName);
					if(m_Reader == null) {
						m_WavePlayer=null;
						return false;
					}
					m_Reader.Position = 0;
					// The reader applies the master volume and the channel applies the cue volume,
					// so the two multiply. For example, master 0.5 times cue 0.8 gives 0.4.
					m_Reader.Volume	= SoundManager.GetInstance().MasterVolume;

					m_WaveCh32 = new WaveChannel32(m_Reader);
					m_WaveCh32.Pan = m_fPan;
					// Without this, WaveChannel32 would keep producing silence after the file
					// ends. Playback would then never stop, and the loop check would never run.
					m_WaveCh32.PadWithZeroes = false;
					m_WaveCh32.Volume=m_fVolume;

					// 配置場所調整
					m_OffsetProvider = new OffsetSampleProviderEx(new WaveToSampleProvider(m_WaveCh32));
					m_OffsetProvider.DelayBy = m_tsDelayBy;
					// Take is how long to play after skipping. For example, skip 10 s and end 40 s
					// gives a take of 30 s.
					m_OffsetProvider.Take = m_tsEndPos - m_tsSkipOver;
					m_OffsetProvider.SkipOver = m_tsSkipOver;
					
					// フェードイン処理
					m_FadeInOutProvider = new FadeInOutSampleProviderEx(m_OffsetProvider, false);
					// The fade curve comes from the global configuration, not from the cue.
					m_FadeInOutProvider.MultipleType = ConfigManager.GetInstance().FadeType;
					

					if (m_WavePlayer != null) {
						m_WavePlayer.Dispose();
						m_WavePlayer=null;
					}
					
					m_WavePlayer = new WaveOutEvent();
					m_WavePlayer.Init(m_FadeInOutProvider);
					// The handler is attached after Init. Every stop of this player goes through
					// OnPlaybackStopped.
					m_WavePlayer.PlaybackStopped += new EventHandler<StoppedEventArgs>(OnPlaybackStopped);
				}
				else {
					return false;	// ファイルなし
				}
			}
			catch(Exception e) {
				Trace.Write(string.Format("Exception occured. [{0}]\n", e.Message));
				return false;		// 読み込みエラー
			}
			finally {
				m_bLoading=false;
			}

			// Reached only when the file exists and the whole chain was built.
			return true;
		}

		/// <summary>
		/// Returns at once if the sound manager is disposed. A looping cue is replayed only when
		/// the manager is not halting and the channel reached its end, or passed a non-zero EndPos.
		/// For example, with EndPos 30 s and a stop at 30.2 s, the cue is replayed. A stop before
		/// that point falls through to NotifyPlaybackStopped. If the replay fails, an error box is
		/// shown and the stop is not reported.
		/// </summary>
		public void OnPlaybackStopped(object sender, StoppedEventArgs e)
		{
			Trace.Write(string.Format("OnPlaybackStopped [{0}]\n", Title));

			if(SoundManager.GetInstance().IsDisposed)
				return;			

			if(m_bLoop && !SoundManager.GetInstance().Halting){
				if( m_WaveCh32.Length <= m_WaveCh32.Position || (m_tsEndPos!=TimeSpan.Zero && m_tsEndPos <= m_WaveCh32.CurrentTime) ){
					if(!SoundManager.GetInstance().PlayQueItem(this))
						MessageBox.Show("オーディオファイルの読み込み中にエラーが発生しました", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);

					return;
				}
			}

			SoundManager.GetInstance().NotifyPlaybackStopped(this);
		}

		/// <summary>
		/// Checks the file by building the full chain. A successful check therefore leaves the cue
		/// loaded, replacing any previous chain.
		/// </summary>
		public bool CheckAudioFile() {
			if(!CreateWavePlayer())
				return false;

			return true;
		}


		/// <summary>
		/// Returns every trigger type whose pad ID equals nID, in the order Start, Pause, FadeIn,
		/// FadeOut. The list can be empty or hold several types. Passing -1 matches every trigger
		/// with no pad assigned.
		/// </summary>
		public List<TriggerType> GetTriggerTypeFromPadID(int nID) {
			List<TriggerType> trigList = new List<TriggerType>();

			if (m_StartTrigger.PadID == nID)
				trigList.Add(TriggerType.Start);

			if (m_PauseTrigger.PadID == nID)
				trigList.Add(TriggerType.Pause);

			if (m_FadeInTrigger.PadID == nID)
				trigList.Add(TriggerType.FadeIn);

			if (m_FadeOutTrigger.PadID == nID)
				trigList.Add(TriggerType.FadeOut);

			return trigList;
		}

		/// <summary>
		/// Same matching as the pad lookup, but on note numbers. Here too, -1 matches triggers with
		/// no note assigned.
		/// </summary>
		public List<TriggerType> GetTriggerTypeFromNoteNo(int nNoteNo) {
			List<TriggerType> trigList = new List<TriggerType>();

			if (m_StartTrigger.NoteNo == nNoteNo)
				trigList.Add(TriggerType.Start);

			if (m_PauseTrigger.NoteNo == nNoteNo)
				trigList.Add(TriggerType.Pause);

			if (m_FadeInTrigger.NoteNo == nNoteNo)
				trigList.Add(TriggerType.FadeIn);

			if (m_FadeOutTrigger.NoteNo == nNoteNo)
				trigList.Add(TriggerType.FadeOut);

			return trigList;
		}

		/// <summary>
		/// Compares keys directly. Unlike MakeTiggerName, Escape gets no special treatment here.
		/// </summary>
		public List<TriggerType> GetTriggerTypeFromKey(Keys key) {
			List<TriggerType> trigList = new List<TriggerType>();

			if (m_StartTrigger.Key == key)
				trigList.Add(TriggerType.Start);

			if (m_PauseTrigger.Key == key)
				trigList.Add(TriggerType.Pause);

			if (m_FadeInTrigger.Key == key)
				trigList.Add(TriggerType.FadeIn);

			if (m_FadeOutTrigger.Key == key)
				trigList.Add(TriggerType.FadeOut);

			return trigList;
		}
	}
}
