using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraSplashScreen;
using System;
using DevExpress.Skins;
using System.Windows.Forms;
using DirectShowLib;
using WVMSCommon;

namespace WVMSB
{
    static class Program
    {
        /// <summary>
        /// Init runs first because the resources, skin and splash steps all read MainInstance
        /// settings and Res.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // 환경설정 로딩
            MainInstance.I.Init();

            #region 다국어 환경 구현
            // DevExpress의 폰트, 메시지박스 다국어화를 하면 아래를 수정해야 한다
            // Resource 로딩 
            StringResources.Instance.LoadResource();
            // The SaveResource flag is cleared and saved straight away, so the resource dump
            // happens on one start only.
            if (MainInstance.I.Set.SaveResource)
            {
                StringResources.Instance.SaveResource();
                MainInstance.I.Set.SaveResource = false;
                MainInstance.I.SaveSetting();
            }
            #endregion

            // 공통 초기화 처리
            if (!string.IsNullOrEmpty(MainInstance.I.Set.SkinName))
            {
                // Metro Style 버튼으로 진행하면 버튼 색깔이 회색으로 나옴
                InitSkinTheme(MainInstance.I.Set.SkinName);
            }


            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            #region Show Splash Form when the program is installed under the Program Files folder
            string modulePath = MainInstance.GetModulePath();
            string programFilesPath = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
            // The splash only shows when the program runs from under the Program Files folder. It
            // is modal, so startup waits until its timer closes it.
            if (modulePath.StartsWith(programFilesPath))
            {
                MainSplashForm splashForm = new MainSplashForm();
                splashForm.ShowDialog();
                splashForm.Dispose();
            }
            #endregion

            Application.Run(new MainForm()); // This starts the main program

            // After the main form closes, the skin in use is saved if it differs from the stored
            // one, so a skin picked during the session is applied on the next start.
            string curSavedTheme = UserLookAndFeel.Default.SkinName;

            if ( !string.IsNullOrEmpty( curSavedTheme ) )
            {
                if (MainInstance.I.Set.SkinName.CompareTo(curSavedTheme) != 0)
                {
                    // Save current skin
                    MainInstance.I.Set.SkinName = curSavedTheme;
                    MainInstance.I.SaveSetting();
                }
            }

        }

        // 스킨 Theme 설정 : 일부 Component에서 Look and Feel 확인
        public static void InitSkinTheme(string targetSkinName)
        {
            // Look and feel we want to apply
            DevExpress.Skins.SkinManager.EnableFormSkins();
            UserLookAndFeel.Default.SetSkinStyle(targetSkinName);

            // Note : Seting Style causes of current skib => So I add double set property
            UserLookAndFeel.Default.SkinName = targetSkinName;

        }

    }


}
