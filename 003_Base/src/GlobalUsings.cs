// 003 の型を置く名前空間（003 の global コードと 002 は修飾なしで使う）
global using WaveTraceData__CS;
global using Base;
global using inonncloadertmp;
