ALIASES += CslRpsSar.Dll
