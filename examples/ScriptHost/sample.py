# Queries a power analyzer through the plug-in's PowerAnalyzerApi service.
# Usage: mono ScriptHost.exe script sample.py IP PORT   (the address is passed on the command line)
import sys
ip, port = sys.argv[1], sys.argv[2]
if PowerAnalyzerApi.PaInit(ip, port):
    print(PowerAnalyzerApi.PaSendCommand("*IDN?"))
    PowerAnalyzerApi.PaDisconnect()
else:
    print("no analyzer at %s:%s" % (ip, port))
