# Environment for the programs and the tests (sourced by .ci/run and the start commands).
ROOT="$(cd "$(dirname "${BASH_SOURCE[0]}")/.." && pwd)"
OUT="${RALLATO_BUILD_DIR:-$ROOT}"
export MONO_IOMAP=all
# The US culture the product is written for (amounts in $, US dates): Mono takes it from LC_ALL or LANG and
# needs no installed locale for it; GTK, which the forms load, warns without one (tools/install-deps.sh makes it).
export LANG=en_US.UTF-8
export DISPLAY="${DISPLAY:-:99}"
# Mono keeps the registry in files: a working copy of the seeded settings in registry/, with the
# output folder written into the paths.
export MONO_REGISTRY_PATH="${MONO_REGISTRY_PATH:-/tmp/rallato-registry${RALLATO_BUILD_DIR:+-$(basename "$RALLATO_BUILD_DIR")}}"
mkdir -p "$MONO_REGISTRY_PATH"
if [ -d "$ROOT/registry" ] && { [ ! -e "$MONO_REGISTRY_PATH/.seeded" ] || [ -n "$(find "$ROOT/registry" -newer "$MONO_REGISTRY_PATH/.seeded" -print -quit)" ]; }; then
  cp -r "$ROOT/registry/." "$MONO_REGISTRY_PATH/"
  find "$MONO_REGISTRY_PATH" \( -name values.xml -o -name PELNERO.INI \) -exec sed -i "s#@BIN@#$OUT/bin/#g" {} +
  touch "$MONO_REGISTRY_PATH/.seeded"
fi
export WINDIR="$MONO_REGISTRY_PATH"   # PELNERO.INI for the kernel32 stand-in
export LD_LIBRARY_PATH="$OUT/bin:$OUT/tests/bin${LD_LIBRARY_PATH:+:$LD_LIBRARY_PATH}"
# Some code reads the current user's General settings directly; Mono keeps HKCU under ~/.mono/registry.
for d in "$ROOT"/registry/LocalMachine/software/*/*/general; do
  [ -d "$d" ] || continue
  hkcu="$HOME/.mono/registry/CurrentUser/${d#$ROOT/registry/LocalMachine/}"
  if [ ! -e "$hkcu/values.xml" ]; then
    mkdir -p "$hkcu" && sed "s#@BIN@#$OUT/bin/#g" "$d/values.xml" > "$hkcu/values.xml"
  fi
done
