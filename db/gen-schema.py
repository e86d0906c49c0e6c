#!/usr/bin/env python3
"""Writes db/01_schema.sql: one table per [TableMapping] name of the record classes, with a column per
[ColumnMapping] (type from the property type, merged over every class that maps the table), the
[AutoNumber] column as an identity and the [KeyColumn]s as the primary key. Names are written unquoted,
so PostgreSQL lower-cases them as it does the mapper's SQL. Run after adding or changing a record:
    python3 db/gen-schema.py"""
import re, glob, sys, os, collections
ROOT = os.path.dirname(os.path.dirname(os.path.abspath(__file__)))
files = sorted(f for f in glob.glob(ROOT + '/*/src/**/*.cs', recursive=True) if '/026_' not in f)
RESERVED = set("all analyse analyze and any array as asc asymmetric both case cast check collate column constraint create current_catalog current_date current_role current_time current_timestamp current_user default deferrable desc distinct do else end except false fetch for foreign from grant group having in initially intersect into lateral leading limit localtime localtimestamp not null offset on only or order placing primary references returning select session_user some symmetric table then to trailing true union unique user using variadic when where window with authorization binary collation concurrently cross current_schema freeze full ilike inner is isnull join left like natural notnull outer overlaps right similar tablesample verbose".split())
tables = collections.OrderedDict()
enum_under = {}
# enums: name -> underlying
for f in files:
    s = open(f, encoding='utf-8', errors='replace').read()
    for m in re.finditer(r'\benum\s+(\w+)\s*(?::\s*(\w+))?', s):
        enum_under.setdefault(m.group(1), m.group(2) or 'int')
TYPEMAP = {'string':'text','String':'text','int':'integer','Int32':'integer','System.Int32':'integer','short':'smallint','Int16':'smallint','System.Int16':'smallint',
 'decimal':'numeric(14,4)','Decimal':'numeric(14,4)','DateTime':'timestamp','System.DateTime':'timestamp','bool':'boolean','Boolean':'boolean','byte[]':'bytea','Byte[]':'bytea',
 'byte':'smallint','Byte':'smallint','long':'bigint','Int64':'bigint','double':'double precision','Double':'double precision','float':'real','char':'char(1)','TimeSpan':'time','sbyte':'smallint','ushort':'integer','uint':'bigint'}
RANK = {'smallint':1,'integer':2,'bigint':3,'numeric(14,4)':4,'real':4,'double precision':5,'boolean':0,'timestamp':0,'bytea':0,'char(1)':0,'text':10}
warn = []
for f in files:
    s = open(f, encoding='utf-8', errors='replace').read()
    for cm in re.finditer(r'((?:\[(?:[^\[\]]|\[\])*\]\s*)+)(?:public|internal|private)\s+(?:sealed\s+|abstract\s+|partial\s+)*class\s+(\w+)', s):
        attrs = cm.group(1)
        tm = re.search(r'TableMapping(?:Attribute)?\(\s*"([^"]+)"', attrs)
        if not tm: continue
        tname = tm.group(1).lower()
        # class body: up to next top-level class declaration with TableMapping (approx: until next 'class ' at same indent)
        start = cm.end()
        nxt = re.search(r'\n\s*(?:\[(?:[^\[\]]|\[\])*\]\s*)*(?:public|internal|private)\s+(?:sealed\s+|abstract\s+|partial\s+)*class\s+\w+', s[start:])
        body = s[start: start + nxt.start()] if nxt else s[start:]
        t = tables.setdefault(tname, {'cols': collections.OrderedDict(), 'keys': [], 'auto': None, 'classes': []})
        t['classes'].append(cm.group(2))
        for cc in re.finditer(r'ConstantColumnParameter(?:Attribute)?\(\s*"(\w+)"\s*,\s*(\(\w+\))?', attrs):
            t['cols'].setdefault(cc.group(1).lower(), TYPEMAP.get((cc.group(2) or '(int)')[1:-1], 'integer'))
        for pm in re.finditer(r'((?:\[(?:[^\[\]]|\[\])*\]\s*)+)(?:public|internal|protected|private)\s+(?:virtual\s+|override\s+|new\s+)*([\w.\[\]<>?]+)\s+(\w+)\s*(?:\{|\n|$)', body):
            pattrs, ptype, pname = pm.group(1), pm.group(2), pm.group(3)
            cmap = re.search(r'ColumnMapping(?:Attribute)?\s*\(\s*"([^"]+)"(?:\s*,\s*(\d+))?', pattrs)
            if not cmap: continue
            col = cmap.group(1).lower()
            base = ptype.rstrip('?')
            if base in TYPEMAP: sql = TYPEMAP[base]
            elif base.split('.')[-1] in enum_under: sql = TYPEMAP.get(enum_under[base.split('.')[-1]], 'integer')
            else:
                sql = 'integer'; warn.append(f'{tname}.{col}: unknown type {ptype} -> integer')
            if sql == 'text' and cmap.group(2): sql = f'varchar({cmap.group(2)})'
            old = t['cols'].get(col)
            if old and old != sql:
                if RANK.get(sql,0) > RANK.get(old,0): t['cols'][col] = sql
                warn.append(f'{tname}.{col}: {old} vs {sql}')
            else:
                t['cols'][col] = sql
            if re.search(r'\bAutoNumber\b', pattrs): t['auto'] = col
            if re.search(r'\bKeyColumn\b', pattrs) and col not in t['keys']: t['keys'].append(col)
# Tables that another db/ file defines, as a view (per-type views over def_dat and the like) or as a table of
# its own (the office journal of schema admin), are left out.
views = set()
for f in glob.glob(os.path.join(ROOT, 'db', '*.sql')):
    if not f.endswith('01_schema.sql'):
        views |= set(v.lower() for v in re.findall(r'CREATE (?:VIEW|TABLE) (\w+)', open(f).read(), re.I))
out = []
for name, t in sorted(tables.items()):
    if not t['cols'] or name in views: continue
    lines = []
    for col, sql in t['cols'].items():
        q = f'"{col}"' if col in RESERVED else col
        if col in RESERVED: warn.append(f'RESERVED {name}.{col}')
        if col == t['auto']:
            lines.append(f'  {q} integer GENERATED BY DEFAULT AS IDENTITY')
        elif sql in ('smallint','integer','bigint','numeric(14,4)','real','double precision'):
            lines.append(f'  {q} {sql} NOT NULL DEFAULT 0')
        elif sql == 'boolean':
            lines.append(f'  {q} boolean NOT NULL DEFAULT false')
        elif sql.startswith('varchar') or sql == 'text':
            lines.append(f"  {q} {sql} DEFAULT ''")
        else:
            lines.append(f'  {q} {sql}')
    keys = [t['auto']] if t['auto'] else t['keys']
    if keys: lines.append('  PRIMARY KEY (' + ', '.join(keys) + ')')
    out.append(f'-- {", ".join(t["classes"])}\nCREATE TABLE {name} (\n' + ',\n'.join(lines) + '\n);\n')
head = '''-- Generated by db/gen-schema.py from the record classes; do not edit by hand.
-- Tables of the records ([TableMapping]); all in schema admin, which is first on the search path.
CREATE SCHEMA admin;
SET search_path = admin, public;

'''
open(os.path.join(ROOT, 'db', '01_schema.sql'), 'w').write(head + '\n'.join(out))
for w in warn: print('gen-schema: ' + w, file=sys.stderr)
