#!/usr/bin/env bash
# Starts the console against the gateway stand-in: the console runs in the background, the stand-in in the
# foreground so that the lines typed here stand in for the agents (type "help").
set -u
cd "$(dirname "$0")/bin"
export MONO_IOMAP=all
mono Renlaza.DRAMEVAN.Console.exe &
exec mono RenlazaService.exe DRAMEVAN.Console.xml
