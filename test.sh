#!/bin/sh
# Builds the library and runs every test against an empty database made by db.sh.
set -e
cd "$(dirname "$0")"
DATAACCESS_TEST_DB=$(./db.sh dataaccess_test)
export DATAACCESS_TEST_DB
dotnet test tests/DataAccess.Tests
