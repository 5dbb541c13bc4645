/*
 * Wires the settings panel's color and font buttons to handlers and keeps the regular and large
 * font highlights matched to the chosen size. Start creates a GameDataManager, then setup binds
 * each recognised button by its GameObject name, passing that name as the handler's argument, and
 * sets the highlights from the saved font flag. A click then raises a BrarevelEvents call carrying
 * either a ColorTheme or a big-font flag.
 */
using UnityEngine;

public class ColorThemeManager : MonoBehaviour{
    public Transform SettingPanel;
    UIEventTrigger[] settingBtnArr;
    GameDataManager saveData;
    public GameObject HighlightReg;
    public GameObject HighlightLarg;

    // Start is called before the first frame update
    void Start(){        
        // saveData must exist before setup runs, because setup reads the saved font flag from it.
        saveData = new GameDataManager();        
        setup();
    }

    void setup(){
        // Inactive children are left out by this call, so buttons under a hidden object at this
        // moment are never bound.
        settingBtnArr = SettingPanel.GetComponentsInChildren<UIEventTrigger>();
        foreach (UIEventTrigger uIEventTrigger in settingBtnArr){
            string _name = uIEventTrigger.gameObject.name;
            if (_name=="green_btn" || _name=="blue_btn" || _name=="pink_btn" || _name=="grey_btn" || _name=="dark_btn" || _name=="white_btn"){
                // The handler is found by method name, so renaming OnColorChange or OnFontChange
                // breaks the binding without a compile error; the button's name becomes its single
                // string argument.
                EventDelegate _unityEventDelegate = new EventDelegate(this,"OnColorChange");
                _unityEventDelegate.parameters[0].value = _name;
                // Set replaces any delegates onClick already held, so running setup again does not
                // stack handlers.
                EventDelegate.Set(uIEventTrigger.onClick,_unityEventDelegate);  
            } else if (_name=="font_regular" || _name == "font_larg"){
                EventDelegate _unityEventDelegate = new EventDelegate(this,"OnFontChange");
                _unityEventDelegate.parameters[0].value = _name;
                EventDelegate.Set(uIEventTrigger.onClick,_unityEventDelegate);  
            }
            
        }       
        // For example, a saved true shows HighlightLarg and hides HighlightReg.
        bool _fontBig = saveData.GetFontBig();       
        
        if (_fontBig){
            HighlightReg.SetActive(false);
            HighlightLarg.SetActive(true);
        }else{
            HighlightReg.SetActive(true);
            HighlightLarg.SetActive(false);
        }
    }

    /// <summary>
    /// Names other than the two font buttons change nothing.
    /// </summary>
    void OnFontChange(string _name){
        if (_name=="font_regular"){
            BrarevelEvents.OnFontSizeSetToBig_Func(false);   
            HighlightReg.SetActive(true);
            HighlightLarg.SetActive(false);
        }else if (_name =="font_larg"){
            BrarevelEvents.OnFontSizeSetToBig_Func(true);   
            HighlightReg.SetActive(false);
            HighlightLarg.SetActive(true);
        }
    }

    void OnColorChange(string _name){
        ColorTheme _theme = saveData.GetColorTheme();
        // Note that dark_btn maps to ColorTheme.Black; a name matching no branch raises no event.
        if (_name == "green_btn"){
            _theme = ColorTheme.Green;
            BrarevelEvents.OnChangeColorTheme_Func(_theme);            
        }else if (_name == "blue_btn"){
            _theme = ColorTheme.Blue;
            BrarevelEvents.OnChangeColorTheme_Func(_theme);    
        }else if (_name == "pink_btn"){
            _theme = ColorTheme.Pink;
            BrarevelEvents.OnChangeColorTheme_Func(_theme);    
        }else if (_name == "grey_btn"){
            _theme = ColorTheme.Grey;
            BrarevelEvents.OnChangeColorTheme_Func(_theme);    
        }else if (_name == "dark_btn"){
            _theme = ColorTheme.Black;
            BrarevelEvents.OnChangeColorTheme_Func(_theme);    
        }else if (_name == "white_btn"){
            _theme = ColorTheme.White;
            BrarevelEvents.OnChangeColorTheme_Func(_theme);    
        }
    }
}
