// 003 (Base) の名前空間にある型は 002 から名前空間なしで呼ばれる
global using WaveTraceData__CS;
global using Base;
global using inonncloadertmp;
// 通信設定の画面データは SPrdSupData_View そのもの
global using CommunicationViewData = ALRIRIO.SPrdSupData_View;
// CINIread.cIni と書く呼び出し元のため
global using CINIread = ALRIRIO.Class.CINIread;
