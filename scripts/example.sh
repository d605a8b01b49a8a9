#!/usr/bin/env bash
# Starts the payment gateway stand-in and runs the merchant toolkit's example against it.
source "$(dirname "$0")/services.sh"
set -e
dotnet build "$ROOT/examples/MerchantExample" -c Release --nologo -v quiet
dotnet build "$ROOT/stubs/GatewayStandIn" -c Release --nologo -v quiet
trap stop_all EXIT
start_gateway
mono "$ROOT/examples/MerchantExample/bin/Release/net48/MerchantExample.exe" "${MERCHANT%%=*}" "${MERCHANT#*=}"
