/* Stand-in for FLoader.dll, the native loader library the program calls through DllImport.
   Built by floader.csproj into libfloader.so; ALRIRIO.exe.config maps FLoader.dll and Floader.dll to it. */
int Loader_Com_InitializeConnectInfo(void) { return 0; }
