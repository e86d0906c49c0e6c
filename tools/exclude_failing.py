#!/usr/bin/env python3
"""Build helper: builds a project (default: the solution) and moves every source file that reports a
compile error into its project's explicit <Compile Remove> list; repeats until the build is clean.
Usage: python3 tools/exclude_failing.py [project.csproj ...]
With projects named, only their lists are edited (errors in the projects they reference are left alone)."""
import os, re, subprocess, sys
root = os.path.dirname(os.path.dirname(os.path.abspath(__file__)))
os.chdir(root)
targets = sys.argv[1:] or ["Rallato.slnx"]
ERR = re.compile(r"^(/[^(]+\.cs)\(\d+,\d+\): error (CS\d+).*\[(/[^\]]+\.csproj)\]")
MARK = "  <!-- Files that do not compile yet (see README, \"Left out\") -->\n  <ItemGroup>\n"
for rnd in range(60):
    out = ""
    for t in targets:
        r = subprocess.run(["dotnet", "build", t, "-nologo", "-v:q", "-clp:ErrorsOnly", "-m"], capture_output=True, text=True)
        out += r.stdout + r.stderr
    bad = {}
    for line in out.splitlines():
        m = ERR.match(line.strip())
        if m:
            bad.setdefault(m.group(3), set()).add(m.group(1))
    if not bad:
        other = [l for l in out.splitlines() if " error " in l]
        print("clean" if not other else "\n".join(sorted(set(other))[:20]))
        break
    n = 0
    own = {os.path.abspath(t) for t in targets if t.endswith(".csproj")}
    for proj, files in bad.items():
        if own and proj not in own and not os.environ.get("EXCLUDE_IN_DEPENDENCIES"):
            continue  # only the projects named on the command line are edited
        text = open(proj).read()
        pdir = os.path.dirname(proj)
        add = ""
        for f in sorted(files):
            rel = os.path.relpath(f, pdir)
            line = f'    <Compile Remove="{rel}" />\n'
            if line not in text:
                add += line; n += 1
        text = text.replace(MARK, MARK + add, 1)
        open(proj, "w").write(text)
    print(f"round {rnd}: removed {n} files")
    if n == 0:
        break
