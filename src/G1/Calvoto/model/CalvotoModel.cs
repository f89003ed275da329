/*
 * Runtime state for one level of the keyword game, injected as ICalvotoModel. After construction
 * it loads the level and dialog XML. The file names come from the active scene when no IMainModel
 * is bound, and from the current chapter otherwise. It answers lookups for keywords, articles and
 * dialogs, and tracks found keywords, score, combo multiplier and fault count. KeywordCheck makes
 * the scoring decision: it tests the selected link text and complexity against each keyword,
 * spawns success or failure particles, and dispatches the found or failed signal. The score itself
 * changes only inside AddFoundKeyword.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Xml.Serialization;
using strange.extensions.signal.impl;
using strange.extensions.injector.api;
using strange.extensions.injector.impl;
using strange.framework.api;
using G1.Calvoto.signals.controller;
using G1.Calvoto.signals.mediation;
using G1.Calvoto.constants;
using System.Linq;
using Common.model.xml;
using strange.extensions.context.api;
using G1.Calvoto.view.graph;
using G1.Calvoto.model.xml;
using Scripts.G1.Calvoto.model.xml;
using Common.dialog.model.xml;
using Common;
using Menu.model;
using Menu.signals;
using TMPro;

namespace G1.Calvoto.model
{
  public class CalvotoModel : ICalvotoModel
  {
    /// <summary>
    /// Null when the context has no IMainModel binding. That decides where Initialize gets its file
    /// names from.
    /// </summary>
    private Menu.model.IMainModel _mainModel;
    /// <summary>
    /// KeywordsFound returns this list itself, so callers share this one object.
    /// </summary>
    private List<Keyword> keywordsFound = new List<Keyword>();
    /// <summary>
    /// Starts at 1. Each newly found keyword's score is multiplied by it, and then it goes up by
    /// one.
    /// </summary>
    private uint comboMultiplier = 1;
    private uint _score = 0;
    private uint nbFaults = 0;

    private CalvotoLevel level = null;

    private DialogsModel dialogs = null;

    public CalvotoModel() { }

    [Inject]
    public KeywordFailedSignal failedSignal { get; set; }

    [Inject]
    public KeywordFoundSignal foundSignal { get; set; }

    [Inject]
    public ComboSignal comboSignal { get; set; }

    [Inject]
    public ScoreSignal scoreSignal { get; set; }

    [Inject]
    public IInjectionBinder injector { get; set; }

    [Inject]
    public ActivatePanelSignal panelSignal { get; set; }

    [Inject(ContextKeys.CONTEXT_VIEW)]
    public GameObject contextView { get; set; }

    [PostConstruct]
    public void Initialize()
    {
      Debug.Log("CalvotoModel.Init");

            try
            {
                // A missing binding surfaces as an InjectionException. It is caught, and
                // _mainModel stays null.
                _mainModel = injector.GetInstance<IMainModel>();
            }
            catch (InjectionException ex)
            {
                Debug.Log("There's no main model in the context " + ex.Message);
            }
            
            // Stored statically so that KeywordCheck can later find the GraphCanvasView under this
            // camera.
            CalvotoCameras.GameCamera = contextView.GetComponent<Camera>();

            // Example: a standalone scene named Level1 loads XML/Level1 as the level and
            // Level1-dialog as the dialogs.
            if (_mainModel == null)
            {
                Debug.Log("Current Scene " + SceneManager.GetActiveScene().name);

                level = CalvotoLevel.Load(SceneManager.GetActiveScene().name);

                dialogs = DialogsModel.Load(SceneManager.GetActiveScene().name + "-dialog");
            }
            else
            {
                level = CalvotoLevel.Load(_mainModel.GetCurrentChapter().XmlFile);

                dialogs = DialogsModel.Load(_mainModel.GetCurrentChapter().DialogXmlFile);
            }

       Debug.Log("CalvotoTemplateLevel loaded");
      Debug.Log("Keyword to find : "+ level.KeywordCount);
    }
    
    public CalvotoKeywordColors LevelColors
    {
      get { return level.Colors; }
    }

    public GraphTemplate GraphTemplate
    {
      get { return level.GraphTemplate; }
    }

    public uint ComboMultiplier
    {
      get{return comboMultiplier;}
      // Every assignment dispatches comboSignal, even one that keeps the same value. An assignment
      // of exactly 1 also plays the G1_ComboCassage sound.
      set{
        comboMultiplier = value;
        if (value == 1)
        {
                    MusicManager.Instance.LaunchSound(SoundsEnum.G1_ComboCassage);
        }
        comboSignal.Dispatch(comboMultiplier);
      }
    }

    public uint Score
    {
      get { return _score; }
    }

    public uint RemainingKeywords
    {
      // The level's keyword total minus the found count, for example 10 - 3 = 7. This is uint
      // arithmetic, so more found entries than keywords would wrap around to a very large number.
      get {
        return level.KeywordCount - (uint)KeywordsFound.Count;
      }
    }

        public List<Keyword> KeywordsFound
        {
            get
            {
                return keywordsFound;
            }
        }

        public void AddFoundKeyword(Keyword value)
        {
            // The duplicate test uses ==, which is reference identity, not the Keyword.Equals id
            // check.
            var f = KeywordsFound.Find(i => i == value);
            if (f != null)
            {
                Debug.Log("Keyword already found: " + value);
                return;
            }

            Debug.Log("found keyword : " + value);
            KeywordsFound.Add(value);
            // The multiplier is applied before it is raised. With a multiplier of 2 and a keyword
            // midpoint of 0.5, this adds 5000 * 2 = 10000. The multiplier then becomes 3 and
            // comboSignal fires.
            _score += (uint)(G1Constants.GetScoreGainedByKeywordFound(value) * ComboMultiplier);
            scoreSignal.Dispatch(_score);
            ComboMultiplier++;
        }

    public TMP_LinkInfo CurrentSelectedKeyword{get;set;}

    public float CurrentSelectedComplexity{get;set;}
    public Vector3 PosComplexityPanel{get;set;}


    public bool KeywordSelected{get;set;}
    public bool ComplexitySelected{get;set;}

    public CalvotoArticle GetArticle(int id)
    {
      return level.Articles.Find(i => i.KeywordId == id);
    }

    public CalvotoArticle FirstArticle
    {
      get{return level.Articles[0];}
    }

    public CalvotoArticle CurrentArticle{get;set;}
    
    /// <summary>
    /// CurrentSelectedKeyword and CurrentSelectedComplexity must be set before calling. The first
    /// keyword whose words match the link text and whose range accepts the complexity wins. That
    /// closes the panel with CloseSuccess, flies particles from PosComplexityPanel to the keyword's
    /// graph node, and dispatches foundSignal with its id. Nothing is added to KeywordsFound here.
    /// </summary>
    public void KeywordCheck()
    {
       List<Keyword> keywordList = level.Keywords;

       foreach(Keyword keyword in keywordList)
       {
          if(keyword.HasWord(CurrentSelectedKeyword.GetLinkText()) && keyword.isComplexityOk(CurrentSelectedComplexity))
          {
            panelSignal.Dispatch(new Vector3(0,0,0), "CloseSuccess");
            GameObject particles = Resources.Load<GameObject>("Feedbacks/SuccessG1_Particles");
            if (particles != null)
            {
            
              GraphCanvasView canvas = CalvotoCameras.GameCamera.GetComponentInChildren<GraphCanvasView>();
              NodeView nodeView = canvas.GetNode(keyword.KeywordId);
              if (nodeView != null)
              {
                  Vector3 target = nodeView.transform.position;
                      
                  GameObject successObject = GameObject.Instantiate(particles, PosComplexityPanel, Quaternion.identity);
                  successObject.transform.position = new Vector3(successObject.transform.position.x, successObject.transform.position.y, 89);
                  successObject.GetComponent<MoveScript>().MoveTo(new Vector3 (target.x, target.y, successObject.transform.position.z), MoveScript.TypeMovement.StraigthHor, 1);
               }
            }
            else
            {
              Debug.LogError("Asset not found : Feedbacks/SuccessG1_Particles");
            }

            foundSignal.Dispatch(keyword.KeywordId);
            return;
          }
       }
       // On failure, the text is looked up again without the complexity test. A value above that
       // keyword's maximum reports too high; anything else reports too low. If no keyword has the
       // text, GetKeyword returns null and this member access throws NullReferenceException.
       if (CurrentSelectedComplexity > GetKeyword(CurrentSelectedKeyword.GetLinkText()).MaximumComplexity)
       {
         panelSignal.Dispatch(new Vector3(0,0,0), "CloseFailureTooHigh");
       }
       else
       {
         panelSignal.Dispatch(new Vector3(0,0,0), "CloseFailureTooLow");
       }
       
        GameObject particlesFail= Resources.Load<GameObject>("Feedbacks/FailG1_Particles");
        if (particlesFail != null)
        {

          // Failure particles start at the mouse position converted to world space and move to the
          // fixed point (4.5, 0.735). As with success, their z is forced to 89.
          GameObject failObject = GameObject.Instantiate(particlesFail, Camera.main.ScreenToWorldPoint(Input.mousePosition), Quaternion.identity);
          failObject.transform.position = new Vector3(failObject.transform.position.x, failObject.transform.position.y, 89);
          failObject.GetComponent<MoveScript>().MoveTo(new Vector3(4.5f, .735f, failObject.transform.position.z), MoveScript.TypeMovement.StraigthHor, 1);
        }
        else
        {
          Debug.LogError("Asset not found : Feedbacks/FailG1_Particles");
        }

        failedSignal.Dispatch();
        NbFaults++;
        Debug.Log("Failed selecting the correct word");
    }
    public uint NbFaults
    {
      get { return nbFaults; }
      set
      {
        nbFaults = value;
      }
    }
    /// <summary>
    /// Returns the first keyword that has a matching word after punctuation is normalised, or null
    /// if none matches.
    /// </summary>
    public Keyword GetKeyword(string keyword)
    {
         List<Keyword> keywordList = level.Keywords;
         return keywordList.Find(i => i.HasWord(keyword));
    }
    /// <summary>
    /// The int KeywordId and the uint id are compared as long values, so a negative KeywordId never
    /// matches.
    /// </summary>
    public Keyword GetKeyword(uint id)
    {
        List<Keyword> keywordList = level.Keywords;
        return keywordList.Find(i => i.KeywordId == id);
    }

    /// <summary>
    /// Counts link words that resolve to a keyword not yet found, and skips unknown words. Repeats
    /// count each time. For example, links a, b, a, where a is unfound and b is found, give 2.
    /// </summary>
    public int CheckArticleLinks (List<string> links)
    {
      List<Keyword> articleLinks = new List<Keyword>();
      foreach(string s in links)
      {
        Keyword key = GetKeyword(s);
        if(key != null && !KeywordsFound.Contains(key))
        {
          articleLinks.Add(key);
        }
      }

      return articleLinks.Count;
    }

    private float _TotalTime = 0;

    public float TotalTime
    {
      get { return _TotalTime; }
      set { _TotalTime = value; }
    }

    public uint MaxComboTime
    {
      get {
        return level.MaxComboTime;
      }
    }

    public uint FailureTimeCost
    {
      get
      {
        return level.FailureTimeCost;
      }
    }

    public bool IsInterrupted { get; set; }

    public DialogSequence GetDialogSequence(uint id)
    {
      return dialogs.GetDialog(id);
    }

    /// <summary>
    /// Returns null when the level's start dialog id is -1 or lower.
    /// </summary>
    public DialogSequence GetStartDialog()
    {
      return level.StartDialogId > -1 ? GetDialogSequence((uint)level.StartDialogId) : null;
    }

    public DialogSequence GetNotAKeywordDialog()
    {
      return level.NotAKeywordDialogId > -1 ? GetDialogSequence((uint)level.NotAKeywordDialogId) : null;
    }

    public DialogSequence GetTooLowComplexityDialog()
    {
      return level.TooLowComplexityDialogId > -1 ? GetDialogSequence((uint)level.TooLowComplexityDialogId) : null;
    }

    public DialogSequence GetTooHighComplexityDialog()
    {
      return level.TooHighComplexityDialogId > -1 ? GetDialogSequence((uint)level.TooHighComplexityDialogId) : null;
    }

    public QuestionLine QuestionLine
    {
      get { return level.QuestionLine; }
    }

    public bool HasWon { get; set; }

    public DialogSequence FinalWinDialog
    {
      // Unlike the other dialog getters, this has no -1 check. A FinalWinDialogId of -1 cast to
      // uint becomes 4294967295.
      get { return GetDialogSequence((uint)level.FinalWinDialogId); }
    }

    public string MusicToLaunch()
    {
      return level.LevelMusic;
    }
    public string SecondaryMusicToLaunch()
    {
      return level.SecondaryMusic;
    }
    public float FadeInTime()
    {
      return level.FadeInTime;
    }
    public string ChapterTitle()
    {
      return level.ChapterTitle;
    }
    public string ChapterNumber()
    {
      return level.ChapterNumber;
    }

    /// <summary>
    /// Maps each link word to its keyword id and skips words that match no keyword. Unlike
    /// CheckArticleLinks, keywords that are already found are included.
    /// </summary>
    public List<int> GetAllArticleLinks(CalvotoArticle article)
    {
        List<int> result = new List<int>();
        foreach (string s in article.Links)
        {
            Keyword key = GetKeyword(s);
            if (key != null)
            {
                result.Add(key.KeywordId);
            }
        }
        return result;
    }
    /// <summary>
    /// First looks up the article whose KeywordId equals articleId.
    /// </summary>
    public List<int> GetAllArticleLinks(int articleId)
    {
       return GetAllArticleLinks(GetArticle(articleId));
    }

    public string LowComplexitySprite
    {
        get
        {
            return level.LowComplexitySprite;
        }
    }
    public string MidComplexitySprite
    {
        get
        {
            return level.MidComplexitySprite;
        }
    }
    public string HighComplexitySprite
    {
        get
        {
            return level.HighComplexitySprite;
        }
    }
  }
}
