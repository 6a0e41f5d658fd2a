# Mono 6.8 probes "lib<dll name>.so" beside the assembly: CslTifInDll.cs imports "CslTifIn.dll"
ALIASES += libCslTifIn.dll
$(OUT)lib%.dll.so: $(OUT)%.dll.so
	cp $< $@
