/*
 * Starts the recorder application. It exits when another process with the same name is running or
 * the license check fails, migrates saved settings, and opens the live screen only when a machine
 * environment variable value carries the required SDK marker. When logLevel is above zero,
 * standard output and standard error go to a log file in the user's Documents folder, and the
 * static log helpers write only in that mode. Settings are upgraded before logLevel and the
 * language flags are read, so values carried over from a previous install take effect on this run.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using FactoryDriveRecorder.Properties;

namespace FactoryDriveRecorder
{
    static class Program
    {
        /// <summary>
        /// Gate for every log helper below. It stays false until Main reads logLevel, so anything
        /// logged before that point is discarded.
        /// </summary>
        static private bool useDebugLog = false;

        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Both rendering defaults are set before anything in Main can create a window;
            // SetCompatibleTextRenderingDefault throws if it is called after the first window
            // exists.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // 多重起動禁止
            if (ProcessAlreadyStarted())
            {
                return;
            }

            // ライセンス認証
            if (!ActivateLicense.ActivateLicense.Check("FDR"))
            {
                return;
            }

            // The check runs before UpgradeSettings but is acted on after it, so settings are
            // migrated even when the app then refuses to start.
            bool isInstallBeltevioSDK = EnvironmentPathCheck();

            // 設定をアップグレード
            UpgradeSettings();

            // 前提ソフトウェアがインストールされていない場合、アプリを起動しない
            if (isInstallBeltevioSDK)
            {
                StreamWriter sw = null;
                // Any logLevel above zero turns on file logging; zero or a negative value keeps
                // all log helpers silent.
                useDebugLog = Settings.Default.logLevel > 0;
                if (useDebugLog)
                {
                    // デバッグログ出力先設定
                    string dir = Environment.GetEnvironmentVariable("USERPROFILE") + @"\Documents\FactoryDriveRecorder\";
                    if (!Directory.Exists(dir))
                        Directory.CreateDirectory(dir);
                    try
                    {
                        // 以前のログファイル移動
                        if (File.Exists(dir + "current_log.txt"))
                        {
                            // One previous run is kept. The old prev_log is deleted first because
                            // File.Move fails when the destination already exists; then
                            // current_log becomes prev_log.
                            if (File.Exists(dir + "prev_log.txt"))
                                File.Delete(dir + "prev_log.txt");
                            File.Move(dir + "current_log.txt", dir + "prev_log.txt");
                        }
                    }
                    catch (Exception e)
                    {
                        // A failed rotation is not fatal: the new log is still created below, and
                        // creating it overwrites current_log.
                        ErrorLogWriteLine("ログファイル退避失敗");
                        ErrorLogWriteLine(e.Message);
                    }
                    try
                    {
                        // ログファイル作成
                        sw = new StreamWriter(dir + "current_log.txt");
                        // AutoFlush pushes each line to disk at once, so the log survives an
                        // abrupt exit. The synchronized wrapper serialises writes from different
                        // threads, and standard error shares the same file.
                        sw.AutoFlush = true;
                        TextWriter tw = TextWriter.Synchronized(sw);
                        // コンソール出力をリダイレクト
                        Console.SetOut(tw);
                        Console.SetError(tw);
                    }
                    catch (Exception e)
                    {
                        ErrorLogWriteLine("ログファイル作成失敗");
                        ErrorLogWriteLine(e.Message);
                    }
                }

                // 言語設定
                if (Settings.Default.english)
                {
                    // english is tested first, so English wins when both language flags are set.
                    CultureInfo ci = CultureInfo.GetCultureInfo("en-US");
                    Thread.CurrentThread.CurrentUICulture = ci;
                }
                else if (Settings.Default.japanese)
                {
                    CultureInfo ci = CultureInfo.GetCultureInfo("ja-JP");
                    Thread.CurrentThread.CurrentUICulture = ci;
                }
                else
                {
                    // システム言語で表示
                    if (Thread.CurrentThread.CurrentUICulture.Name.Equals("ja-JP"))
                    {
                        // With neither flag set, the flag matching the current UI culture is set
                        // in memory and the culture itself is left alone. Any culture name other
                        // than exactly ja-JP counts as English.
                        Settings.Default.japanese = true;
                    }
                    else
                    {
                        Settings.Default.english = true;
                    }
                }

                SplashForm.ShowSplash();

                LogWriteLine("起動に必要な環境変数が存在します アプリを起動します");
                // Run blocks until the main form closes; only then is the log writer disposed.
                Application.Run(new LiveScreenForm());
                if (sw != null)
                    sw.Dispose();
            }
            else
            {
                //「起動に必要な環境が存在しません」ダイアログ表示
                MessageBox.Show(Resources.Warning_sdk_not_installed_Message, Resources.Warning_sdk_not_installed_Title,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);

                LogWriteLine("起動に必要な環境変数が存在しません アプリを起動できません");
            }
        }


        /// <summary>
        /// 環境変数(BeltevioSDK)チェック
        /// </summary>
        static private bool EnvironmentPathCheck()
        {
            // Reports the SDK as installed when any machine-level environment variable value
            // contains the text OMRON_BELTEVIO; variable names are not checked.
            const string sdkEnv01 = "OMRON_BELTEVIO";
            // Matches are counted across all machine-level variables, and one match is enough to
            // return true. Per-user variables are not read.
            int exist_sdk_count = 0;

            // システムの環境変数を直接走査する
            foreach (DictionaryEntry pair in Environment.GetEnvironmentVariables(EnvironmentVariableTarget.Machine))
            {
                if (pair.Value.ToString().Contains(sdkEnv01))
                {
                    exist_sdk_count++;
                }
            }
            return exist_sdk_count > 0;
        }

        /// <summary>
        /// 多重起動チェック
        /// </summary>
        /// <returns></returns>
        static private bool ProcessAlreadyStarted()
        {
            // Other processes are matched by process name only, so any program whose executable
            // has the same name also blocks startup.
            Process self = Process.GetCurrentProcess();

            // Processクラスを取得
            Process[] ps = Process.GetProcessesByName(self.ProcessName);
            foreach (Process p in ps)
            {
                // 同一プロセスでないかチェック
                if (p.Id != self.Id)
                {
                    LogWriteLine("二重起動禁止");
                    return true;
                }
            }

            // 同一プロセスが見つからなかった場合はfalseを返す
            return false;
        }

        /// <summary>
        /// バージョンアップ時の設定引き継ぎ
        /// </summary>
        static void UpgradeSettings()
        {
            // isUpgrade is false in a freshly created settings version, so Upgrade copies the
            // previous version's values into both settings classes once. The flag is saved
            // straight away, so later starts skip the copy.
            if (!Settings.Default.isUpgrade)
            {
                Settings.Default.Upgrade();
                LiveScreenSettings.Default.Upgrade();
                Settings.Default.isUpgrade = true;
                Settings.Default.Save();
            }
        }

        // デバッグログ 書式設定
        public static void LogWrite(string format, object arg0)
        {
            // Every helper here, ErrorLogWriteLine included, writes through Console only when
            // useDebugLog is on, so its output lands in the redirected log file. Format strings
            // follow the Console.Write rules.
            if (useDebugLog)
                Console.Write(format, arg0);
        }
        public static void LogWrite(string log)
        {
            if (useDebugLog)
                Console.Write(log);
        }
        public static void LogWriteLine()
        {
            if (useDebugLog)
                Console.WriteLine();
        }
        public static void LogWriteLine(string log)
        {
            if (useDebugLog)
                Console.WriteLine(log);
        }
        public static void LogWriteLine(string format, object arg0)
        {
            if (useDebugLog)
                Console.WriteLine(format, arg0);
        }
        public static void LogWriteLine(string format, object arg0, object arg1)
        {
            if (useDebugLog)
                Console.WriteLine(format, arg0, arg1);
        }
        public static void LogWriteLine(string format, object arg0, object arg1, object arg2)
        {
            if (useDebugLog)
                Console.WriteLine(format, arg0, arg1, arg2);
        }
        public static void ErrorLogWriteLine(string log)
        {
            if (useDebugLog)
                Console.WriteLine(log);
        }
    }
}
