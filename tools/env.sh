# Environment for the programs and the tests (sourced by .ci/run and the start commands).
ROOT="$(cd "$(dirname "${BASH_SOURCE[0]}")/.." && pwd)"
export MONO_IOMAP=all
export DISPLAY="${DISPLAY:-:99}"
# Mono keeps the registry in files: a working copy of the seeded settings in registry/.
export MONO_REGISTRY_PATH="${MONO_REGISTRY_PATH:-/tmp/rallato-registry}"
mkdir -p "$MONO_REGISTRY_PATH"
if [ -d "$ROOT/registry" ] && [ ! -e "$MONO_REGISTRY_PATH/.seeded" ]; then
  cp -r "$ROOT/registry/." "$MONO_REGISTRY_PATH/" && touch "$MONO_REGISTRY_PATH/.seeded"
fi
