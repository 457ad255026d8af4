using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

// アセンブリに関する一般情報
[assembly: AssemblyTitle("FactoryDriveRecorder")]
[assembly: AssemblyDescription("Multi-camera recorder")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("")]
[assembly: AssemblyProduct("FactoryDriveRecorder")]
[assembly: AssemblyCopyright("Copyright © 2026")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]

[assembly: ComVisible(false)]
[assembly: Guid("5b0f2c61-8a3e-4d27-9c1b-7e4a0d3f6b12")]

// バージョン情報（Help に表示）
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]

// テストから内部クラス（Settings、Resources など）を使う
[assembly: InternalsVisibleTo("FactoryDriveRecorder.Tests")]
