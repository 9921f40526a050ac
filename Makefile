# "make" builds both programs, the stand-ins in stubs/ and all they need into bin/;
# "make test" builds and runs the tests.
OUT = bin

all: $(OUT)/libAccMagDriver.so $(OUT)/libuser32.so
	dotnet build EvvoTra/EvvoTra.csproj
	dotnet build PopUp_DM/PopUp_DM.csproj

$(OUT)/libAccMagDriver.so: stubs/AccMagDriver/AccMagDriver.c
	mkdir -p $(OUT)
	gcc -shared -fPIC -o $@ $<

$(OUT)/libuser32.so: stubs/AccMagDriver/user32.c $(OUT)/libAccMagDriver.so
	gcc -shared -fPIC -o $@ $< -L$(OUT) -lAccMagDriver -Wl,-rpath,'$$ORIGIN'

test: all
	xvfb-run -a dotnet test tests

.PHONY: all test
