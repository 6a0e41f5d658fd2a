# Mono 6.8 probes "lib<dll name>.so" beside the assembly (not "<dll name>.so"): PGBFileInfo.cs imports "CslPGBFun.Dll"
ALIASES += libCslPGBFun.Dll
$(OUT)lib%.Dll.so: $(OUT)%.dll.so
	cp $< $@
